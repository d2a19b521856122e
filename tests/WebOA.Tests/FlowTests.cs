/*
 * Drives the Web Forms pages that edit workflows by posting form fields and postback targets, then
 * scraping the returned HTML with regular expressions. The helpers read s.Html, which the tests
 * treat as the page the last Get or Post returned, so Total, Code and Edit see whatever the
 * previous post produced, and the order of posts matters. The tests change the seeded workflow
 * 0001 and restore or delete what they add. Stamp keeps their names apart from earlier runs.
 */
using System;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace WebOA.Tests
{
    /// <summary>Adm/Flow.aspx and Admin/Kind.aspx: the steps of a workflow, new and copied workflows, seals.</summary>
    public class FlowTests
    {
        const string FlowPage = "App/OA/Affair/Adm/Flow.aspx", KindPage = "App/OA/Affair/Admin/Kind.aspx", Save = " 保 存 ";
        /// <summary>
        /// Fixed image bytes, uploaded as a step's seal and compared byte for byte with what
        /// Seal.ashx serves.
        /// </summary>
        static readonly byte[] Png = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAIAAACQd1PeAAAADElEQVR4nGP4z8AAAAMBAQDJ/pLvAAAAAElFTkSuQmCC");
        /// <summary>
        /// Time of day to the millisecond, so 14:03:05.123 gives 140305123. It is fixed once per
        /// run, so names repeat across tests within a run but differ from earlier runs.
        /// </summary>
        static readonly string Stamp = DateTime.Now.ToString("HHmmssfff");

        /// <summary>
        /// Reads the step count from the lblTotal label; int.Parse throws if the label is missing.
        /// </summary>
        static int Total(Site s) => int.Parse(Regex.Match(s.Html, "lblTotal\">共 (\\d+) 个节点").Groups[1].Value);

        /// <summary>
        /// The step code is the number in the table cell just before the name's label. An empty
        /// string means no row has that name, which the final delete check relies on.
        /// </summary>
        static string Code(Site s, string name) =>
            Regex.Match(s.Html, "(\\d+)</td><td>\\s*<span id=\"[^\"]*lblName[^\"]*\">" + name + "</span>").Groups[1].Value;

        /// <summary>
        /// Singleline lets .*? cross lines inside the select, and the lazy match takes the first
        /// selected option after ddlKind.
        /// </summary>
        static string Selected(Site s) =>
            Regex.Match(s.Html, "name=\"ddlKind\".*?<option selected=\"selected\" value=\"(\\d+)\">([^<]*)<", RegexOptions.Singleline).Groups[1].Value;

        /// <summary>
        /// Names such as fmvForm$tbxMemo contain $, hence Regex.Escape. The content is HTML-decoded
        /// so it compares equal to what was posted.
        /// </summary>
        static string Text(Site s, string name) =>
            WebUtility.HtmlDecode(Regex.Match(s.Html, "<textarea [^>]*name=\"" + Regex.Escape(name) + "\"[^>]*>\\s*(.*?)</textarea>", RegexOptions.Singleline).Groups[1].Value);

        static void Choose(Site s, string page, string kind)
        {
            // The Get loads the page the postback is sent from; the post then raises ddlKind's
            // change event, as an auto-postback would.
            s.Get(page);
            s.Post(Site.Form("__EVENTTARGET", "ddlKind", "ddlKind", kind));
        }

        static void Edit(Site s, string code)
        {
            // The row's edit link renders its postback target inside &#39; quotes. Because the
            // match starts at the code's own cell, the target found is that row's.
            var target = Regex.Match(s.Html, ">" + code + "</td>.*?__doPostBack\\(&#39;(GridView1\\$ctl\\d+\\$lbtEdit)&#39;", RegexOptions.Singleline).Groups[1].Value;
            s.Post(Site.Form("__EVENTTARGET", target));
        }

        /// <summary>
        /// The tests expect null here once the step's seal has been cleared.
        /// </summary>
        static byte[] Seal(Site s, string code) => s.GetBytes("App/OA/Affair/Seal.ashx?code=" + code);

        [Fact]
        public void FlowPageAddsEditsAndDeletesAStepAndSetsTheTemplates()
        {
            var s = Site.Login();
            Choose(s, FlowPage, "0001");
            int total = Total(s);
            s.Post(Site.Form("__EVENTTARGET", "lbtNewNode"));
            string name = "节点" + Stamp;
            // A step writable by lisi that moves on to 9999, with Censor on and a seal image in
            // fmvFlow$fupImage.
            s.Post(Site.Form("fmvFlow$tbxName", name, "fmvFlow$hdfWrite", "lisi", "fmvFlow$tbxWrite", "李四", "fmvFlow$lbxTarget", "9999",
                "fmvFlow$cbxCensor", "on", "fmvFlow$btnSave", Save), "fmvFlow$fupImage", Png, "image/png");
            Assert.Equal(total + 1, Total(s));
            string code = Code(s, name);
            Assert.Equal(Png, Seal(s, code));

            s.Post(Site.Form("__EVENTTARGET", "lbtNewNode"));
            // A second step whose target is the first, so the grid shows the first step's name as
            // its target text; it is deleted again below.
            s.Post(Site.Form("fmvFlow$tbxName", name + "后", "fmvFlow$lbxTarget", code, "fmvFlow$btnSave", Save));
            Assert.Equal(total + 2, Total(s));
            Assert.Matches(new Regex(">" + name + "后</span>.*?lblTargetText[^>]*>" + name + "</span>", RegexOptions.Singleline), s.Html);
            Edit(s, Code(s, name + "后"));
            s.Post(Site.Form("__EVENTTARGET", "fmvFlow$lbtDelete"));

            Edit(s, code);
            Assert.Contains("value=\"李四\"", s.Html);
            // Saving without a new image keeps the seal, and editing keeps the step's code.
            s.Post(Site.Form("fmvFlow$tbxName", name + "改", "fmvFlow$hdfWrite", "zhangsan,lisi", "fmvFlow$tbxWrite", "张三,李四",
                "fmvFlow$lbxTarget", "00010001", "fmvFlow$btnSave", Save));
            Assert.Equal(code, Code(s, name + "改"));
            Assert.Contains("title=\"张三,李四\"", s.Html);
            Assert.Equal(Png, Seal(s, code));
            Edit(s, code);
            // cbxImageEmpty clears the seal.
            s.Post(Site.Form("fmvFlow$cbxImageEmpty", "on", "fmvFlow$btnSave", Save));
            Assert.Null(Seal(s, code));

            s.Post(Site.Form("__EVENTTARGET", "lbtSetForm"));
            string memo = Text(s, "fmvForm$tbxMemo");
            // The form and report templates are changed, read back, then restored from the values
            // read first, so the seeded workflow keeps them for other tests.
            s.Post(Site.Form("fmvForm$tbxMemo", "<table><tr><td>{}</td></tr></table>", "fmvForm$btnSave", Save));
            Assert.Equal("<table><tr><td>{}</td></tr></table>", Text(s, "fmvForm$tbxMemo"));
            s.Post(Site.Form("fmvForm$tbxMemo", memo, "fmvForm$btnSave", Save));
            s.Post(Site.Form("__EVENTTARGET", "LinkSetReport"));
            string report = Text(s, "fmvReport$tbxReport");
            s.Post(Site.Form("fmvReport$tbxReport", "合计{1}", "fmvReport$btnSave", Save));
            Assert.Equal("合计{1}", Text(s, "fmvReport$tbxReport"));
            s.Post(Site.Form("fmvReport$tbxReport", report, "fmvReport$btnSave", Save));

            Edit(s, code);
            // Deleting the step brings the count back, and Code then finds no row.
            s.Post(Site.Form("__EVENTTARGET", "fmvFlow$lbtDelete"));
            Assert.Equal(total, Total(s));
            Assert.Equal("", Code(s, name + "改"));
        }

        [Fact]
        public void KindPageMakesANewWorkflowAndCopiesItWithItsSteps()
        {
            var s = Site.Login();
            s.Get(KindPage);
            s.Post(Site.Form("__EVENTTARGET", "lbtNew"));
            string name = "流程" + Stamp;
            // Saving a new workflow selects it in ddlKind, where Selected reads its code; the page
            // then reports a count of 1.
            s.Post(Site.Form("fmvFlow$tbxName", name, "fmvFlow$hdfManage", "admin", "fmvFlow$tbxManage", "系统管理员", "fmvFlow$btnSave", Save));
            string flow = Selected(s);
            Assert.Contains("value=\"" + flow + "\">" + name + "<", s.Html);
            Assert.Equal(1, Total(s));

            Choose(s, FlowPage, flow);
            s.Post(Site.Form("__EVENTTARGET", "lbtNewNode"));
            s.Post(Site.Form("fmvFlow$tbxName", "审核" + Stamp, "fmvFlow$lbxTarget", "9999", "fmvFlow$cbxCensor", "on", "fmvFlow$btnSave", Save));
            // A step code is the workflow code plus four digits, the first being 0001.
            Assert.Equal(flow + "0001", Code(s, "审核" + Stamp));

            Choose(s, KindPage, flow);
            // Copy makes a workflow with a new code, and its step keeps its name but takes the
            // copy's code as prefix.
            s.Post(Site.Form("__EVENTTARGET", "lbtCopy"));
            string copy = Selected(s);
            Assert.NotEqual(flow, copy);
            Assert.Equal(2, Total(s));
            Assert.Equal(copy + "0001", Code(s, "审核" + Stamp));
        }

        [Fact]
        public void EmptyStepNameIsRefused()
        {
            var s = Site.Login();
            Choose(s, FlowPage, "0001");
            int total = Total(s);
            s.Post(Site.Form("__EVENTTARGET", "lbtNewNode"));
            // An empty name stops the save and shows the required-field validator's marker.
            s.Post(Site.Form("fmvFlow$tbxName", "", "fmvFlow$btnSave", Save));
            Assert.Equal(total, Total(s));
            Assert.Contains("<span id=\"rfvName\" title=\"*必须填写节点名称\" style=\"color:Red;\">*</span>", s.Html);
        }

        [Fact]
        public void FlowPageListsOnlyTheWorkflowsTheUserManages()
        {
            var s = Site.Login("wangwu", "123456");
            s.Get(FlowPage);
            // wangwu manages no workflow, so ddlKind has no options and the new-step link is not
            // rendered.
            Assert.DoesNotContain("<option", Regex.Match(s.Html, "name=\"ddlKind\".*?</select>", RegexOptions.Singleline).Value);
            Assert.DoesNotContain("lbtNewNode", s.Html);
        }
    }
}

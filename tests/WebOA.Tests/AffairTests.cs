/*
 * Drives the affair pages of the seeded workflow 0001 end to end through their page methods, and
 * checks the results with direct SQL through Site.Scalar. Source inserts an earlier affair to copy
 * files from. PostAffair makes a draft by attaching one of those files, then posts it to the first
 * step. Hand moves an affair on from Work.aspx. Every save needs a verify value fetched from
 * getData beforehand, so each test calls getData first and passes its digits on. The tests share
 * one database, so subjects carry Site.Tag values to pick out their own rows.
 */
using System;
using System.Text.RegularExpressions;
using Xunit;

namespace WebOA.Tests
{
    /// <summary>The affair pages: Post, Work, View, through the seeded workflow 0001.</summary>
    public class AffairTests
    {
        const string PostPage = "App/OA/Affair/Post.aspx", WorkPage = "App/OA/Affair/Work.aspx", ViewPage = "App/OA/Affair/View.aspx";

        /// <summary>A page method's answer: the JSON text of "d".</summary>
        static string Call(Site site, string page, string method, string json)
        {
            string reply = site.Call(page, method, json);
            // ASP.NET page methods wrap a string result as {"d":"..."}. Here the 6-character
            // prefix and the 2-character suffix are cut and the escapes undone, so
            // {"d":"{\"id\":\"5\"}"} becomes {"id":"5"}. Replies whose d is not a string, such as
            // {"d":true}, do not match and come back unchanged, which is why delFile is called
            // through site.Call directly.
            return reply.StartsWith("{\"d\":\"") ? Regex.Unescape(reply.Substring(6, reply.Length - 8)) : reply;
        }

        /// <summary>
        /// Group 1 is empty when the reply has no verify field, so a failed getData passes on an
        /// empty value.
        /// </summary>
        static string Verify(string data) { return Regex.Match(data, "\"verify\":\"(\\d*)\"").Groups[1].Value; }

        /// <summary>An earlier affair of the user holding count files: the source the file picker offers.</summary>
        static int Source(string user, int count)
        {
            // Builds one INSERT with four columns per file slot, and every slot holds the same
            // five bytes (@p1) under the names f0.txt, f1.txt and so on. For count 2 the column
            // list ends File1, File1Name, File1Type, File1Size. The user goes in as Addresser;
            // AnotherUsersAffairIsNeitherOverwrittenNorRobbedOfItsFiles shows that the picker
            // refuses another user's source.
            string sql = "INSERT INTO WebOA_Affair (Addresser, Subject, Team";
            for (int i = 0; i < count; i++) sql += ", File" + i + ", File" + i + "Name, File" + i + "Type, File" + i + "Size";
            sql += ") VALUES (@p0, N'源', '9999'";
            for (int i = 0; i < count; i++) sql += ", @p1, N'f" + i + ".txt', 'text/plain', 5";
            // SCOPE_IDENTITY returns a decimal, hence Convert.ToInt32 rather than a cast.
            return Convert.ToInt32(Site.Scalar(sql + "); SELECT SCOPE_IDENTITY()", user, new byte[] { 1, 2, 3, 4, 5 }));
        }

        static string SetData(Site site, string id, string subject, string verify, string title = "部门审批")
        {
            // An empty id makes setData create a new affair, as AStaleOrUsedVerifyValueIsRefused
            // relies on; otherwise it saves into that draft. The JSON is built by concatenation,
            // so subject and title must already be JSON-escaped: the quoted-title test passes a
            // backslash before its quote. The values send the affair from kind 0001 to step
            // 00010001 for zhangsan, with a reminder.
            return Call(site, PostPage, "setData", "{\"id\":\"" + id + "\",\"kind\":\"0001\",\"nodeText\":\"请假审批\",\"team\":\"00010001\",\"title\":\"" + title + "\",\"subject\":\"" + subject
                + "\",\"url\":\"\",\"body\":\"<p>事由</p>\",\"memo\":\"\",\"tplReport\":\"\",\"orderNo\":\"0001\",\"recipients\":\"zhangsan\",\"recipientsText\":\"张三\""
                + ",\"ruleManage\":\"admin\",\"ruleManageText\":\"系统管理员\",\"remind\":true,\"verify\":\"" + verify + "\"}");
        }

        /// <summary>Posts an affair as Post.aspx does: draft with one attachment, then the post to the clerk zhangsan.</summary>
        static int PostAffair(Site admin, string subject)
        {
            // The verify value must be fetched before any save. setAttach with an empty id creates
            // the draft, and its reply carries the new id, which setData then fills and posts.
            string verify = Verify(Call(admin, PostPage, "getData", "{}"));
            string draft = Regex.Match(Call(admin, PostPage, "setAttach", "{\"id\":\"\",\"srcId\":\"" + Source("admin", 1) + "\",\"srcFid\":\"0\",\"node\":\"0001\"}"), "\"id\":\"(\\d+)\"").Groups[1].Value;
            Assert.Contains("数据保存成功", SetData(admin, draft, subject, verify));
            return int.Parse(draft);
        }

        static string Hand(Site site, int id, string node, string nodeText, string team, string title, string result, string recipients, string verify)
        {
            // node is the step being handled, team the step the affair goes to, title that step's
            // name, result the action and recipients the next clerk. subject is always "s" and
            // opinion always 可以, and later tests look for both in messages and in the Comment log.
            return Call(site, WorkPage, "setData", "{\"id\":\"" + id + "\",\"index\":\"1\",\"node\":\"" + node + "\",\"nodeText\":\"" + nodeText + "\",\"team\":\"" + team + "\",\"title\":\"" + title
                + "\",\"subject\":\"s\",\"url\":\"\",\"memo\":\"\",\"result\":\"" + result + "\",\"opinion\":\"可以\",\"recipients\":\"" + recipients + "\",\"recipientsText\":\"\""
                + ",\"addresserText\":\"系统管理员\",\"remind\":true,\"verify\":\"" + verify + "\"}");
        }

        [Fact]
        public void PostSendsTheDraftWithItsAttachmentToTheNextClerkAndRemindsHim()
        {
            var admin = Site.Login();
            Assert.Matches("name=\"guid\" value=\"[0-9a-f-]{36}\"", admin.Get(PostPage));
            Assert.Contains("\"Code\":\"0001\"", Call(admin, PostPage, "getKind", "{}"));
            Assert.Contains("\"Code\":\"00010001\"", Call(admin, PostPage, "getNode", "{\"node\":\"0001\",\"nextNode\":\"\"}"));
            Assert.Contains("\"clerk\":\"zhangsan\"", Call(admin, PostPage, "getClerk", "{\"nextNode\":\"00010001\"}"));
            // The kind's RuleList holds the running order counter; it is read before posting so
            // the new order number and the increment can be checked.
            string before = Site.Scalar("SELECT RuleList FROM WebOA_AffairKind WHERE Code = '0001'").ToString();
            string tag = Site.Tag("t");
            int id = PostAffair(admin, tag);

            // Censor = 1 and File0Name = 'f0.txt' confirm the post kept the attachment copied from
            // slot 0 of the source.
            Assert.Equal(tag, Site.Scalar("SELECT Subject FROM WebOA_Affair WHERE Id = @p0 AND Team = '00010001' AND Recipients = 'zhangsan' AND Censor = 1 AND File0Name = 'f0.txt'", id));
            // OrderNo is the prefix 请假 plus the counter as it stood before this post.
            Assert.Equal("请假" + before, Site.Scalar("SELECT OrderNo FROM WebOA_Affair WHERE Id = @p0", id));
            // The counter goes up by one and keeps its width: "0007" becomes "0008", and "0099"
            // becomes "0100".
            Assert.Equal((int.Parse(before) + 1).ToString().PadLeft(before.Length, '0'), Site.Scalar("SELECT RuleList FROM WebOA_AffairKind WHERE Code = '0001'"));
            // The reminder message starts with the subject and is addressed to the clerk.
            Assert.Equal("zhangsan", Site.Scalar("SELECT Users FROM system_Message WHERE Message LIKE @p0", tag + "%"));
        }

        [Fact]
        public void WorkHandsTheAffairOnWithAnOpinionAndTheLastStepEndsIt()
        {
            int id = PostAffair(Site.Login(), Site.Tag("t"));
            var clerk = Site.Login("zhangsan", "123456");
            Assert.Contains("pageMethod('setData'", clerk.Get(WorkPage + "?id=" + id));
            string data = Call(clerk, WorkPage, "getData", "{\"id\":\"" + id + "\"}");
            Assert.Contains("\"team\":\"00010001\"", data);
            Assert.Contains("\"result\":\"提交\"", data);
            Assert.Contains("\"fileName\":\"f0.txt\"", data);
            // getUser maps the display name back to the user name.
            Assert.Equal("{\"data\":\"admin\",\"error\":\"\"}", Call(clerk, WorkPage, "getUser", "{\"name\":\"系统管理员\"}"));
            Assert.Contains("\"clerk\":\"admin\"", Call(clerk, WorkPage, "getClerk", "{\"nextNode\":\"00010002\",\"addresser\":\"admin\"}"));
            // Slot 0 already holds the posted file, so the clerk's attachment lands in slot 1. It
            // is deleted straight away, and delFile's boolean reply is read raw because Call only
            // unwraps string results.
            Assert.Contains("\"fid\":\"1\"", Call(clerk, WorkPage, "setAttach", "{\"id\":\"" + id + "\",\"srcId\":\"" + Source("zhangsan", 1) + "\",\"srcFid\":\"0\",\"node\":\"00010001\"}"));
            Assert.Equal("{\"d\":true}", clerk.Call(WorkPage, "delFile", "{\"id\":\"" + id + "\",\"fid\":\"1\"}"));
            Assert.Contains("数据保存成功", Hand(clerk, id, "00010001", "部门审批", "00010002", "办结", "同意", "admin", Verify(data)));

            var admin = Site.Login();
            // From step 00010002 the next step offered is 9999, which the final hand-on uses to
            // end the affair.
            Assert.Contains("\"Code\":\"9999\"", Call(admin, WorkPage, "getNode", "{\"node\":\"00010002\",\"nextNode\":\"\"}"));
            Assert.Contains("数据保存成功", Hand(admin, id, "00010002", "办结", "9999", "*传阅【流程结束】", "同意", "admin", Verify(Call(admin, WorkPage, "getData", "{\"id\":\"" + id + "\"}"))));
            // Team 9999 marks the end. File1Name being null shows the deleted attachment stayed
            // gone, and Comment holds zhangsan's step with the opinion that Hand sends.
            Assert.Equal("9999", Site.Scalar("SELECT Team FROM WebOA_Affair WHERE Id = @p0 AND File1Name IS NULL AND Comment LIKE '%\"clerk\":\"zhangsan\"%可以%'", id));
        }

        [Fact]
        public void ViewShowsTheStepsLogsTheViewAndCountsEachPrint()
        {
            var admin = Site.Login();
            int id = PostAffair(admin, Site.Tag("t"));
            var clerk = Site.Login("zhangsan", "123456");
            Assert.Contains("pageMethod('setPrint'", clerk.Get(ViewPage + "?id=" + id));
            string data = Call(clerk, ViewPage, "getData", "{\"id\":\"" + id + "\"}");
            Assert.Contains("\"nodeText\":\"请假审批\"", data);
            // Before any setPrint, the print text shows a count of 1.
            Assert.Contains("第1次打印", data);
            // Opening the page and calling getData together leave exactly one view record for
            // zhangsan.
            Assert.Equal(1, Site.Scalar("SELECT COUNT(*) FROM system_View WHERE TableName = 'WebOA_Affair' AND RowId = @p0 AND UserName = 'zhangsan'", id));
            Assert.Contains("true", Call(clerk, ViewPage, "setPrint", "{\"id\":\"" + id + "\"}"));
            // setPrint raised the count, and the count is per affair, not per user, since admin
            // now sees 2.
            Assert.Contains("第2次打印", Call(admin, ViewPage, "getData", "{\"id\":\"" + id + "\"}"));
        }

        [Fact]
        public void AStaleOrUsedVerifyValueIsRefused()
        {
            var admin = Site.Login();
            string stale = Verify(Call(admin, PostPage, "getData", "{}"));
            // The pause keeps the two getData calls apart in time, so they return different verify
            // values.
            System.Threading.Thread.Sleep(5);
            string fresh = Verify(Call(admin, PostPage, "getData", "{}"));
            string tag = Site.Tag("t");
            // The older value is refused once a newer one has been issued. The newer one is
            // accepted once and refused on its second use. The count confirms that only one row
            // was written.
            Assert.Contains("请不要重复提交", SetData(admin, "", tag, stale));
            Assert.Contains("数据保存成功", SetData(admin, "", tag, fresh));
            Assert.Contains("请不要重复提交", SetData(admin, "", tag, fresh));
            Assert.Equal(1, Site.Scalar("SELECT COUNT(*) FROM WebOA_Affair WHERE Subject = @p0", tag));

            int id = PostAffair(admin, Site.Tag("t"));
            var clerk = Site.Login("zhangsan", "123456");
            string verify = Verify(Call(clerk, WorkPage, "getData", "{\"id\":\"" + id + "\"}"));
            // The same rule holds on Work.aspx: a verify value spent on one hand-on is refused on
            // the next.
            Assert.Contains("数据保存成功", Hand(clerk, id, "00010001", "部门审批", "00010002", "办结", "同意", "zhangsan", verify));
            Assert.Contains("请不要重复提交", Hand(clerk, id, "00010001", "部门审批", "00010002", "办结", "同意", "zhangsan", verify));
        }

        [Fact]
        public void OnlyTheCurrentClerkOpensOrHandsOnAnAffairAndOnlyItsPeopleViewIt()
        {
            // Two affairs, so one can be moved on while the other stays with zhangsan.
            int id = PostAffair(Site.Login(), Site.Tag("t")), other = PostAffair(Site.Login(), Site.Tag("t"));
            var outsider = Site.Login("wangwu", "123456");
            // wangwu is neither addresser nor clerk, so both pages answer as if the affair did not
            // exist.
            Assert.Contains("该信息不存在", Call(outsider, WorkPage, "getData", "{\"id\":\"" + id + "\"}"));
            Assert.Contains("该信息不存在", Call(outsider, ViewPage, "getData", "{\"id\":\"" + id + "\"}"));

            var clerk = Site.Login("zhangsan", "123456");
            string verify = Verify(Call(clerk, WorkPage, "getData", "{\"id\":\"" + other + "\"}"));
            Assert.Contains("数据保存成功", Hand(clerk, other, "00010001", "部门审批", "00010002", "办结", "同意", "admin", verify));
            // A fresh, valid verify value is taken from the affair zhangsan still holds, so the
            // failed save below cannot be put down to the verify check.
            verify = Verify(Call(clerk, WorkPage, "getData", "{\"id\":\"" + id + "\"}"));
            // Once handed to admin, other is no longer zhangsan's to open or to hand on.
            Assert.Contains("该信息不存在", Call(clerk, WorkPage, "getData", "{\"id\":\"" + other + "\"}"));
            Assert.Contains("数据保存失败", Hand(clerk, other, "00010001", "部门审批", "9999", "*传阅【流程结束】", "同意", "zhangsan", verify));
            // View still opens it for zhangsan as a past clerk.
            Assert.Contains("\"clerkText\":\"张三\"", Call(clerk, ViewPage, "getData", "{\"id\":\"" + other + "\"}"));
        }

        [Fact]
        public void AnotherUsersAffairIsNeitherOverwrittenNorRobbedOfItsFiles()
        {
            int id = PostAffair(Site.Login(), Site.Tag("t"));
            var outsider = Site.Login("wangwu", "123456");
            // wangwu cannot save over admin's draft, even with a valid verify value of his own.
            Assert.Contains("数据保存失败", SetData(outsider, id.ToString(), "x", Verify(Call(outsider, PostPage, "getData", "{}"))));
            Assert.Equal("{\"d\":false}", outsider.Call(PostPage, "delFile", "{\"id\":\"" + id + "\",\"fid\":\"0\"}"));
            Assert.Equal("{\"d\":false}", outsider.Call(WorkPage, "delFile", "{\"id\":\"" + id + "\",\"fid\":\"0\"}"));
            // A source affair of admin's; wangwu may not copy files from it, whether into a new
            // draft or through Work.aspx.
            string foreign = "{\"id\":\"\",\"srcId\":\"" + Source("admin", 1) + "\",\"srcFid\":\"0\",\"node\":\"0001\"}";
            Assert.Contains("该信息不存在", Call(outsider, PostPage, "setAttach", foreign));
            Assert.Contains("该信息不存在", Call(outsider, WorkPage, "setAttach", foreign));
            // Nor may wangwu copy his own file into admin's affair.
            Assert.Contains("该信息不存在", Call(outsider, WorkPage, "setAttach", "{\"id\":\"" + id + "\",\"srcId\":\"" + Source("wangwu", 1) + "\",\"srcFid\":\"0\",\"node\":\"0001\"}"));
            // The row is unchanged: it is still admin's, file 0 is in place and slot 1 is empty.
            Assert.Equal("admin", Site.Scalar("SELECT Addresser FROM WebOA_Affair WHERE Id = @p0 AND File0Name = 'f0.txt' AND File1Name IS NULL", id));
        }

        [Fact]
        public void AUserWhoseNameHasAQuoteFindsTheDraft()
        {
            // A user name holding a single quote. getData with no id must still find the draft
            // that setAttach just created for that user.
            string user = Site.NewUser("o'");
            var site = Site.Login(user, "123456");
            string draft = Regex.Match(Call(site, PostPage, "setAttach", "{\"id\":\"\",\"srcId\":\"" + Source(user, 1) + "\",\"srcFid\":\"0\",\"node\":\"0001\"}"), "\"id\":\"(\\d+)\"").Groups[1].Value;
            Assert.Contains("\"id\":\"" + draft + "\"", Call(site, PostPage, "getData", "{}"));
        }

        [Fact]
        public void AQuotedStepNameKeepsTheRepliesAndTheStepLogValidJson()
        {
            var admin = Site.Login();
            string tag = Site.Tag("t");
            // The C# literal sends 部门\"审批 in the JSON, so the saved title contains a double quote.
            Assert.Contains("数据保存成功", SetData(admin, "", tag, Verify(Call(admin, PostPage, "getData", "{}")), "部门\\\"审批"));
            int id = Convert.ToInt32(Site.Scalar("SELECT Id FROM WebOA_Affair WHERE Subject = @p0", tag));
            var clerk = Site.Login("zhangsan", "123456");
            string view = Call(clerk, ViewPage, "getData", "{\"id\":\"" + id + "\"}");
            // Site.Json is given the raw reply, so it is checked as JSON and not only searched as
            // text.
            Site.Json(view);
            Assert.Contains("\"title\":\"部门\\\"审批\"", view);
            string work = Call(clerk, WorkPage, "getData", "{\"id\":\"" + id + "\"}");
            Site.Json(work);
            Assert.Contains("数据保存成功", Hand(clerk, id, "00010001", "部门\\\"审批", "00010002", "办结", "同意", "admin", Verify(work)));
            // The Comment column holds the step entries in a form that becomes a JSON array when
            // wrapped in brackets.
            Site.Json("[" + Site.Scalar("SELECT Comment FROM WebOA_Affair WHERE Id = @p0", id) + "]");
        }

        [Fact]
        public void ASentBackAffairRemindsTheSenderInTheReturnForm()
        {
            string tag = Site.Tag("t");
            int id = PostAffair(Site.Login(), tag);
            var clerk = Site.Login("zhangsan", "123456");
            // Handing on to team 0001 with result 退回 sends the affair back to the first step and
            // its addresser.
            Assert.Contains("数据保存成功", Hand(clerk, id, "00010001", "部门审批", "0001", "请假审批", "退回", "admin", Verify(Call(clerk, WorkPage, "getData", "{\"id\":\"" + id + "\"}"))));
            // The message reads: Hand's subject "s", the addresser's name, the step returned to ←
            // the step returning it, then the clerk and the result. ORDER BY Id DESC takes the
            // newest such message.
            Assert.Equal("s【系统管理员】——请假审批 ← 部门审批：张三退回", Site.Scalar("SELECT Message FROM system_Message WHERE Users = 'admin' AND Message LIKE 's【%' ORDER BY Id DESC"));
            // Back at team 0001, the affair is admin's again to open on Work.aspx.
            Assert.Contains("\"team\":\"0001\"", Call(Site.Login(), WorkPage, "getData", "{\"id\":\"" + id + "\"}"));
        }

        [Fact]
        public void AttachingFillsTheFreeSlotsAndRefusesAnEleventhFile()
        {
            var site = Site.Login("lisi", "123456");
            int source = Source("lisi", 10);
            // All ten source files in one call fill slots 0 to 9 of the new draft.
            string first = Call(site, PostPage, "setAttach", "{\"id\":\"\",\"srcId\":\"" + source + "\",\"srcFid\":\"0,1,2,3,4,5,6,7,8,9\",\"node\":\"0001\"}");
            string draft = Regex.Match(first, "\"id\":\"(\\d+)\"").Groups[1].Value;
            Assert.Contains("\"fid\":\"9\",\"fileName\":\"f9.txt\"", first);
            // Deleting slot 3 frees it. The next file goes into that free slot rather than after
            // the last one, so source file 5 becomes fid 3.
            Assert.Equal("{\"d\":true}", site.Call(PostPage, "delFile", "{\"id\":\"" + draft + "\",\"fid\":\"3\"}"));
            Assert.Contains("\"fid\":\"3\",\"fileName\":\"f5.txt\"", Call(site, PostPage, "setAttach", "{\"id\":\"" + draft + "\",\"srcId\":\"" + source + "\",\"srcFid\":\"5\",\"node\":\"0001\"}"));
            // All ten slots are full again, so an eleventh file is refused.
            Assert.Contains("最多只能上传10个附件", Call(site, PostPage, "setAttach", "{\"id\":\"" + draft + "\",\"srcId\":\"" + source + "\",\"srcFid\":\"0\",\"node\":\"0001\"}"));
            // Making lisi the recipient of the ten-file source lets lisi attach to it on
            // Work.aspx, where the same ten-file limit holds.
            Site.Scalar("UPDATE WebOA_Affair SET Recipients = 'lisi' WHERE Id = @p0", source);
            Assert.Contains("最多只能上传10个附件", Call(site, WorkPage, "setAttach", "{\"id\":\"" + source + "\",\"srcId\":\"" + Source("lisi", 1) + "\",\"srcFid\":\"0\",\"node\":\"00010001\"}"));
        }
    }
}

/*
 * Tests the affair lists Receive, Worked and Find, and the widget on Default.aspx. Each test
 * inserts affairs whose subjects carry a string from Site.Tag, either directly through Site.Scalar
 * or through the Post.aspx page methods. It then logs in as a user and asserts which tagged
 * subjects appear. The checks look at three places: the page HTML, the keyword-search postback,
 * and the JSON returned by the getList page method. Assertions match on the tag rather than on
 * totals, so rows left by other tests do not disturb them.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using Xunit;

namespace WebOA.Tests
{
    /// <summary>The affair lists: Receive, Worked, Find and the desktop widget.</summary>
    public class AffairListTests
    {
        /// <summary>An affair row as Post.aspx and Work.aspx write it; the clerks are the steps' record.</summary>
        static int NewAffair(string subject, string team, string recipients, string addresser, string clerk, int censor = 1, int daysAgo = 0)
        {
            // Returns the new Id through SCOPE_IDENTITY in the same batch. The comment column
            // holds the step records as JSON objects: step 0 by the addresser and step 1 by clerk.
            // sendTime is moved back by passing -daysAgo to DATEADD, so daysAgo 40 gives getdate()
            // minus 40 days.
            return Convert.ToInt32(Site.Scalar("INSERT INTO WebOA_Affair (kind, team, title, subject, body, comment, recipients, recipientsText, addresser, addresserText, censor, sendTime)"
                + " VALUES ('0001', @p0, N'请假审批', @p1, N'', @p2, @p3, @p3, @p4, @p4, @p5, DATEADD(day, @p6, getdate())); SELECT SCOPE_IDENTITY()",
                team, subject, "{\"index\":0,\"node\":\"0001\",\"clerk\":\"" + addresser + "\"},{\"index\":1,\"node\":\"00010001\",\"clerk\":\"" + clerk + "\"}",
                recipients, addresser, censor, -daysAgo));
        }

        static object Censor(int id)
        {
            // Reads the flag back so tests can see whether banData or the draft action cleared it.
            // Tests compare the result with the booleans true and false.
            return Site.Scalar("SELECT Censor FROM WebOA_Affair WHERE Id = @p0", id);
        }

        static string Search(Site site, string keyword)
        {
            // The keyword box is posted together with the search button as the clicked control.
            // The form names no page, so every caller loads the list page first.
            return site.Post(Site.Form("tbx_Keyword", keyword, "btnSearch", "搜索"));
        }

        static string List(Site site, string page, string date1, string date2, string search)
        {
            // Dates are passed as yyyy-MM-dd strings. The reply carries its JSON inside a string,
            // which is why the assertions look for escaped quotes.
            return site.Call("App/OA/Affair/" + page, "getList", "{\"date1\":\"" + date1 + "\",\"date2\":\"" + date2 + "\",\"search\":\"" + search + "\"}");
        }

        /// <summary>
        /// Computed once for the whole run, in the same format that List sends.
        /// </summary>
        static readonly string Today = DateTime.Today.ToString("yyyy-MM-dd");

        [Fact]
        public void ReceiveListsThePendingAffairAndFiltersByKeyword()
        {
            string tag = Site.Tag("t");
            var sender = Site.Login("lisi", "123456");
            // Pulls the verify number out of the escaped JSON from getData and sends it back with
            // setData.
            string verify = Regex.Match(sender.Call("App/OA/Affair/Post.aspx", "getData", "{}"), "verify\\\\\":\\\\\"(\\d*)").Groups[1].Value;
            Assert.Contains("数据保存成功", sender.Call("App/OA/Affair/Post.aspx", "setData", "{\"id\":\"\",\"kind\":\"0001\",\"nodeText\":\"请假审批\",\"team\":\"00010001\",\"title\":\"请假审批\",\"subject\":\"" + tag
                + " 请假\",\"url\":\"\",\"body\":\"\",\"memo\":\"\",\"tplReport\":\"\",\"orderNo\":\"\",\"recipients\":\"wangwu\",\"recipientsText\":\"王五\",\"ruleManage\":\"\",\"ruleManageText\":\"\",\"remind\":false,\"verify\":\"" + verify + "\"}"));
            var site = Site.Login("wangwu", "123456");
            Assert.Contains(tag + " 请假", site.Get("App/OA/Affair/Receive.aspx"));
            Assert.Contains(tag + " 请假", Search(site, tag));
            // The search narrows the grid to the one tagged affair, so the pending count shown is
            // one.
            Assert.Contains("当前有1件待办事务", site.Html);
            Assert.DoesNotContain(tag + " 请假", Search(site, tag + "x"));
        }

        [Fact]
        public void ReceiveHoldsDepartmentRecipientsAndNotOthersOrReadEndedAffairs()
        {
            string tag = Site.Tag("t");
            // This affair names the code 0002 instead of a user name, and wangwu is still expected
            // to see it.
            NewAffair(tag + " dept", "00010001", "0002", "lisi", "lisi");
            NewAffair(tag + " other", "00010001", "zhangsan", "lisi", "lisi");
            int ended = NewAffair(tag + " ended", "9999", "wangwu", "lisi", "lisi");
            // Lists wangwu in RuleRead of the affair tagged ended, which Receive must then leave
            // out.
            Site.Scalar("UPDATE WebOA_Affair SET RuleRead = N'admin,wangwu' WHERE Id = @p0", ended);
            var site = Site.Login("wangwu", "123456");
            site.Get("App/OA/Affair/Receive.aspx");
            string html = Search(site, tag);
            Assert.Contains(tag + " dept", html);
            Assert.DoesNotContain(tag + " other", html);
            Assert.DoesNotContain(tag + " ended", html);
        }

        [Fact]
        public void ReceivePageMethodsListByDateShowStepsAndBan()
        {
            string tag = Site.Tag("t");
            int id = NewAffair(tag, "00010001", "wangwu", "lisi", "lisi");
            // At 40 days old, this affair falls outside the 7-day range but inside the 60-day
            // range, so only the wider query finds it.
            NewAffair(tag + " old", "00010001", "wangwu", "lisi", "lisi", 1, 40);
            var site = Site.Login("wangwu", "123456");
            string list = List(site, "Receive.aspx", DateTime.Today.AddDays(-7).ToString("yyyy-MM-dd"), Today, tag);
            Assert.Contains("\\\"id\\\":\\\"" + id + "\\\"", list);
            Assert.DoesNotContain(tag + " old", list);
            Assert.Contains(tag + " old", List(site, "Receive.aspx", DateTime.Today.AddDays(-60).ToString("yyyy-MM-dd"), Today, tag));

            var steps = new System.Data.DataTable();
            // Needs at least two censored steps under kind 0001. getNodes for the second step must
            // name that step and not the first.
            new SqlDataAdapter("SELECT Code, Name FROM WebOA_AffairKind WHERE Code LIKE '0001_%' AND Censor = 1 ORDER BY OrderNo, Code", Site.Db).Fill(steps);
            string nodes = site.Call("App/OA/Affair/Receive.aspx", "getNodes", "{\"node\":\"" + steps.Rows[1][0] + "\"}");
            Assert.Contains((string)steps.Rows[1][1], nodes);
            Assert.DoesNotContain((string)steps.Rows[0][1], nodes);

            // banData refuses an id that is not a number, and an affair the caller is not a
            // recipient of. Censor stays true until wangwu bans the affair himself.
            Assert.Contains("\\\"data\\\":false", site.Call("App/OA/Affair/Receive.aspx", "banData", "{\"id\":\"x\"}"));
            Assert.Contains("\\\"data\\\":false", Site.Login("zhangsan", "123456").Call("App/OA/Affair/Receive.aspx", "banData", "{\"id\":\"" + id + "\"}"));
            Assert.Equal(true, Censor(id));
            Assert.Contains("\\\"data\\\":true", site.Call("App/OA/Affair/Receive.aspx", "banData", "{\"id\":\"" + id + "\"}"));
            Assert.Equal(false, Censor(id));
        }

        [Fact]
        public void ReceivePagesTheGridAndTurnsCheckedAffairsToDrafts()
        {
            string tag = Site.Tag("t");
            var ids = new List<int>();
            // Twelve affairs exceed one page of ten: page one shows ten rows, and page index 1
            // shows the other two.
            for (int i = 0; i < 12; i++) ids.Add(NewAffair(tag + " n" + i, "00010001", "wangwu", "lisi", "lisi"));
            var site = Site.Login("wangwu", "123456");
            site.Get("App/OA/Affair/Receive.aspx");
            Search(site, tag);
            // Only the ending of the control name is fixed, so the full postback name is read from
            // the HTML.
            string size = Regex.Match(site.Html, "name=\"([^\"]*ddlPageSize)\"").Groups[1].Value;
            // __EVENTTARGET names the dropdown, so the postback is handled as that control's
            // change.
            site.Post(Site.Form("tbx_Keyword", tag, size, "10", "__EVENTTARGET", size));
            Assert.Equal(10, Regex.Matches(site.Html, tag + " n").Count);
            Assert.Contains("第2页/共2页", site.Html);
            string index = Regex.Match(site.Html, "name=\"([^\"]*ddlPageIndex)\"").Groups[1].Value;
            site.Post(Site.Form("tbx_Keyword", tag, index, "1", "__EVENTTARGET", index));
            Assert.Equal(2, Regex.Matches(site.Html, tag + " n").Count);

            string check = Regex.Match(site.Html, "name=\"([^\"]*cbxCheck)\"").Groups[1].Value;
            // The test treats the first Work.aspx link and the first checkbox as the same row.
            // Only that checkbox is posted, so only that affair becomes a draft while the others
            // keep Censor true.
            int first = int.Parse(Regex.Match(site.Html, "Work.aspx\\?id=(\\d+)").Groups[1].Value);
            site.Post(Site.Form("tbx_Keyword", tag, check, "on", "__EVENTTARGET", "lbtDraft"));
            Assert.Equal(false, Censor(first));
            Assert.Equal(true, Censor(ids.Find(i => i != first)));
        }

        [Fact]
        public void WorkedListsAffairsTheUserHandledButNotSent()
        {
            string tag = Site.Tag("t");
            // wangwu is only the step 1 clerk of the handled affair but the addresser of the sent
            // one, and Worked must show the first and not the second. Since sendTime is now, the
            // year-2000 range finds neither.
            NewAffair(tag + " handled", "00010002", "admin", "lisi", "wangwu");
            NewAffair(tag + " sent", "00010002", "admin", "wangwu", "wangwu");
            var site = Site.Login("wangwu", "123456");
            site.Get("App/OA/Affair/Worked.aspx");
            string html = Search(site, tag);
            Assert.Contains(tag + " handled", html);
            Assert.DoesNotContain(tag + " sent", html);
            Assert.Contains(tag + " handled", List(site, "Worked.aspx", Today, Today, tag));
            Assert.DoesNotContain(tag, List(site, "Worked.aspx", "2000-01-01", "2000-12-31", tag));
        }

        [Fact]
        public void AUserWhoseNameHasAQuoteSeesThePendingAndHandledListsAndTheWidget()
        {
            // The new user's name contains a single quote. The widget shown at login, both lists
            // and both getList calls must still find that user's affairs.
            string tag = Site.Tag("t"), user = Site.NewUser("o'");
            NewAffair(tag + " pending", "00010001", user, "lisi", "lisi");
            NewAffair(tag + " handled", "00010002", "lisi", "lisi", user);
            var site = Site.Login(user, "123456");
            Assert.Contains(tag + " pending", site.Html);
            Assert.Contains(tag + " pending", site.Get("App/OA/Affair/Receive.aspx"));
            Assert.Contains(tag + " pending", List(site, "Receive.aspx", Today, Today, tag));
            Assert.Contains(tag + " handled", site.Get("App/OA/Affair/Worked.aspx"));
            Assert.Contains(tag + " handled", List(site, "Worked.aspx", Today, Today, tag));
        }

        [Fact]
        public void FindListsEndedAffairsOfTheRecipientOnly()
        {
            string tag = Site.Tag("t");
            // Find must show the ended affair to wangwu, who is one of two recipients. It must
            // hide the pending affair, and the one inserted with censor 0. zhangsan, who is not a
            // recipient, gets none of them.
            NewAffair(tag + " ended", "9999", "lisi,wangwu", "lisi", "lisi");
            NewAffair(tag + " pending", "00010002", "wangwu", "lisi", "lisi");
            NewAffair(tag + " banned", "9999", "wangwu", "lisi", "lisi", 0);
            var site = Site.Login("wangwu", "123456");
            site.Get("App/OA/Affair/Find.aspx");
            string html = Search(site, tag);
            Assert.Contains(tag + " ended", html);
            Assert.DoesNotContain(tag + " pending", html);
            Assert.DoesNotContain(tag + " banned", html);
            string list = List(site, "Find.aspx", Today, Today, tag);
            Assert.Contains(tag + " ended", list);
            Assert.DoesNotContain(tag + " banned", list);
            Assert.DoesNotContain(tag, List(Site.Login("zhangsan", "123456"), "Find.aspx", Today, Today, tag));
        }

        [Fact]
        public void DesktopWidgetShowsRecentPendingAffairsOnly()
        {
            string tag = Site.Tag("t");
            int id = NewAffair(tag + " new", "00010001", "wangwu", "lisi", "lisi");
            // At 120 days old, this affair is left off the Default.aspx widget, yet getList over
            // the last 200 days still returns it.
            NewAffair(tag + " stale", "00010001", "wangwu", "lisi", "lisi", 1, 120);
            var site = Site.Login("wangwu", "123456");
            string html = site.Get("Default.aspx");
            Assert.Contains("Work.aspx?id=" + id + "\">" + tag + " new", html);
            Assert.DoesNotContain(tag + " stale", html);
            Assert.Contains(tag + " stale", List(site, "Receive.aspx", DateTime.Today.AddDays(-200).ToString("yyyy-MM-dd"), Today, tag));
        }
    }
}

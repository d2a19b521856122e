/*
 * Tests the news module through its pages, page methods and handlers, setting up rows directly in
 * SQL where that is quicker. NewKind inserts a top category. NewNews creates an item through the
 * upload handler, then fixes its subject, kind, body and date, so every item starts with one
 * attachment in slot 0. Web Forms pages are driven by posting control names found in the last
 * page's HTML, which Field and SelectNode locate. Read rights come from the category's RuleRead,
 * which the last test limits to one department.
 */
using System;
using System.Text.RegularExpressions;
using Xunit;

namespace WebOA.Tests
{
    /// <summary>The news pages: categories, admin list, upload, News, desktop widget, View and File.ashx.</summary>
    public class NewsTests
    {
        /// <summary>A new top category named name with the given RuleRead; its code.</summary>
        static string NewKind(string name, string ruleRead)
        {
            // The next top-level code is the largest four-character code plus one, padded, so 0007
            // becomes 0008.
            string code = (int.Parse((string)Site.Scalar("SELECT MAX(Code) FROM WebOA_NewsKind WHERE LEN(Code) = 4")) + 1).ToString("0000");
            // A null ruleRead is stored as DBNull; the cast to object lets ?? combine a string
            // with DBNull.Value.
            Site.Scalar("INSERT INTO WebOA_NewsKind (ParentId, Code, Name, OrderNo, Censor, RuleRead) VALUES (0, @p0, @p1, 999, 1, @p2)", code, name, (object)ruleRead ?? DBNull.Value);
            return code;
        }

        static byte[] Bytes(int n)
        {
            var bytes = new byte[n];
            new Random().NextBytes(bytes);
            return bytes;
        }

        /// <summary>A news item as the upload creates it (attachment 0), then given its subject, kind and date.</summary>
        static int NewNews(Site site, string subject, byte[] file, string kind = "0001", int daysAgo = 0)
        {
            // An empty id makes the handler create a new item, with the file stored as attachment
            // 0; its reply carries the new id.
            string reply = site.Upload("App/OA/News/Adm/Upload.ashx", Site.Form("id", ""), Tuple.Create("a.bin", file));
            int id = int.Parse(Regex.Match(reply, "\"id\":\"(\\d+)\"").Groups[1].Value);
            // Body is stored HTML-encoded, and the view test expects it decoded as <b>. daysAgo is
            // negated for DATEADD, so 400 puts SendTime 400 days back.
            Site.Scalar("UPDATE WebOA_News SET Subject = @p0, Kind = @p1, Body = N'&lt;b&gt;正文&lt;/b&gt;', SendTime = DATEADD(day, @p2, getdate()) WHERE Id = @p3", subject, kind, -daysAgo, id);
            return id;
        }

        static string Field(Site site, string id)
        {
            // Control names carry naming-container prefixes, so the full name is taken as the one
            // ending in id.
            return Regex.Match(site.Html, "name=\"([^\"]*" + Regex.Escape(id) + ")\"").Groups[1].Value;
        }

        static string SelectNode(Site site, string name)
        {
            // TreeView nodes post back with an argument naming the node; the node is found by its
            // displayed text.
            string arg = Regex.Match(site.Html, "__doPostBack\\(&#39;TreeView1&#39;,&#39;([^&]*)&#39;\\)\">" + name + "<").Groups[1].Value;
            return site.Post(Site.Form("__EVENTTARGET", "TreeView1", "__EVENTARGUMENT", arg));
        }

        [Fact]
        public void KindAddsRootAndChildRenamesAndDeletesWithLog()
        {
            string tag = Site.Tag("n");
            var site = Site.Login();
            site.Get("App/OA/News/Admin/Kind.aspx");
            // Each post uses control names read from the page just returned.
            site.Post(Site.Form(Field(site, "btnNew"), "新增分类"));
            site.Post(Site.Form(Field(site, "tbxName"), tag, Field(site, "tbxOrderNo"), "999", Field(site, "btnRoot"), "x"));
            Assert.Contains("当前分类增加成功", site.Html);
            // A root category gets a four-character code.
            string code = (string)Site.Scalar("SELECT Code FROM WebOA_NewsKind WHERE Name = @p0 AND ParentId = 0", tag);
            Assert.Equal(4, code.Length);

            SelectNode(site, tag);
            site.Post(Site.Form(Field(site, "tbxName"), tag + "c", Field(site, "btnInsert"), "x"));
            // A child's code is the parent's code plus 0001, and its ParentId is the parent's Id.
            Assert.Equal(code + "0001", Site.Scalar("SELECT Code FROM WebOA_NewsKind WHERE Name = @p0", tag + "c"));
            Assert.Equal(Site.Scalar("SELECT Id FROM WebOA_NewsKind WHERE Code = @p0", code), Site.Scalar("SELECT ParentId FROM WebOA_NewsKind WHERE Code = @p0", code + "0001"));

            SelectNode(site, tag + "c");
            Assert.Contains("value=\"" + tag + "c\"", site.Html);
            // Renaming with cbx_Priority on stores Priority 1.
            site.Post(Site.Form(Field(site, "tbxName"), tag + "r", Field(site, "cbx_Priority"), "on", Field(site, "btnUpdate"), "x"));
            Assert.Contains("当前分类修改成功", site.Html);
            Assert.Equal(1, Site.Scalar("SELECT Priority FROM WebOA_NewsKind WHERE Code = @p0", code + "0001"));

            SelectNode(site, tag + "r");
            site.Post(Site.Form(Field(site, "btnDelete"), "x"));
            Assert.Contains("当前分类删除成功", site.Html);
            Assert.Equal(0, Site.Scalar("SELECT COUNT(*) FROM WebOA_NewsKind WHERE Code = @p0", code + "0001"));
            // The delete is logged with the name inside “ ” quotes.
            Assert.Equal(1, Site.Scalar("SELECT COUNT(*) FROM system_Log WHERE Message LIKE @p0", "%“" + tag + "r”%"));
        }

        [Fact]
        public void KindWithNewsIsNotDeleted()
        {
            string tag = Site.Tag("n");
            var site = Site.Login();
            string code = NewKind(tag, null);
            NewNews(site, tag, Bytes(10), code);
            site.Get("App/OA/News/Admin/Kind.aspx");
            SelectNode(site, tag);
            site.Post(Site.Form(Field(site, "btnDelete"), "x"));
            // A category that still holds news is kept.
            Assert.Contains("当前分类下有记录", site.Html);
            Assert.Equal(1, Site.Scalar("SELECT COUNT(*) FROM WebOA_NewsKind WHERE Code = @p0", code));
        }

        [Fact]
        public void AdminListFiltersAndDeletesCheckedWithLog()
        {
            string tag = Site.Tag("n");
            var site = Site.Login();
            int a = NewNews(site, tag + " a", Bytes(10));
            int old = NewNews(site, tag + " old", Bytes(10), "0001", 400);
            site.Get("App/OA/News/Adm/List.aspx");
            site.Post(Site.Form("tbx_Keyword", tag, "btnSearch", "搜索"));
            Assert.Contains(tag + " a", site.Html);
            // The default date range leaves out the item dated 400 days back, so only one record
            // shows.
            Assert.DoesNotContain(tag + " old", site.Html);
            Assert.Contains("当前有1条记录", site.Html);
            // Moving Date1 two years back brings the old item in.
            site.Post(Site.Form("Date1", DateTime.Today.AddYears(-2).ToShortDateString(), "tbx_Keyword", tag, "btnSearch", "搜索"));
            Assert.Contains(tag + " old", site.Html);
            // The keyword also matches the author's display name.
            site.Post(Site.Form("tbx_Keyword", "系统管理员", "btnSearch", "搜索"));
            Assert.Contains(tag + " a", site.Html);

            site.Post(Site.Form("Date1", DateTime.Today.AddYears(-2).ToShortDateString(), "tbx_Keyword", tag, "btnSearch", "搜索"));
            // Regex.Match takes only the first checkbox, so exactly one of the two items is
            // checked and deleted, and one of a and old remains.
            string check = Regex.Match(site.Html, "name=\"([^\"]*cbxCheck)\"").Groups[1].Value;
            string delete = Regex.Match(site.Html, "__doPostBack\\(&#39;([^&]*lbtDeleteAll)").Groups[1].Value;
            site.Post(Site.Form("Date1", DateTime.Today.AddYears(-2).ToShortDateString(), "tbx_Keyword", tag, check, "on", "__EVENTTARGET", delete));
            Assert.Equal(1, Site.Scalar("SELECT COUNT(*) FROM WebOA_News WHERE Id IN (@p0, @p1)", a, old));
            Assert.Equal(1, Site.Scalar("SELECT COUNT(*) FROM system_Log WHERE Message LIKE @p0", "%“" + tag + "%”成功"));
        }

        [Fact]
        public void AdminListPageMethodsListAndDeleteOnlyOwnItems()
        {
            string tag = Site.Tag("n");
            var admin = Site.Login();
            int mine = NewNews(admin, tag, Bytes(10));
            Assert.Contains("0001", admin.Call("App/OA/News/Adm/List.aspx", "getKind", "{}"));
            Assert.Contains(tag, admin.Call("App/OA/News/Adm/List.aspx", "getList", "{\"kind\":\"0001\",\"search\":\"" + tag + "\"}"));
            var other = Site.Login("wangwu", "123456");
            // wangwu's list does not show admin's item.
            Assert.DoesNotContain(tag, other.Call("App/OA/News/Adm/List.aspx", "getList", "{\"kind\":\"\",\"search\":\"" + tag + "\"}"));
            // site.Call returns the reply still wrapped, so the inner JSON's quotes appear
            // escaped. wangwu cannot delete admin's item; admin can.
            Assert.Contains("\\\"data\\\":false", other.Call("App/OA/News/Adm/List.aspx", "delData", "{\"id\":\"" + mine + "\"}"));
            Assert.Contains("\\\"data\\\":true", admin.Call("App/OA/News/Adm/List.aspx", "delData", "{\"id\":\"" + mine + "\"}"));
            Assert.Equal(0, Site.Scalar("SELECT COUNT(*) FROM WebOA_News WHERE Id = @p0", mine));
        }

        [Fact]
        public void UploadAddsAttachmentsAndRefusesOneOverTheSizeLimit()
        {
            var site = Site.Login();
            int id = NewNews(site, Site.Tag("n"), Bytes(10));
            string reply = site.Upload("App/OA/News/Adm/Upload.ashx", Site.Form("id", id.ToString()),
                Tuple.Create("b.txt", Bytes(3000)), Tuple.Create("big.bin", new byte[11 * 1024 * 1024]));
            // Slot 0 holds the first upload, so b.txt gets fid 1. The 11 MB file is over the 10M
            // limit and is named in the refusal.
            Assert.Contains("\"fid\":1,\"fileName\":\"b.txt\"", reply);
            Assert.Contains("下列附件大小超出10M限制，上传失败！", reply);
            Assert.Contains("big.bin", reply);
            // Another user cannot upload into admin's item.
            Assert.Contains("该信息不存在", Site.Login("wangwu", "123456").Upload("App/OA/News/Adm/Upload.ashx", Site.Form("id", id.ToString()), Tuple.Create("c.txt", Bytes(5))));
            Assert.Equal(3000, Site.Scalar("SELECT File1Size FROM WebOA_News WHERE Id = @p0", id));
            // File2Name stays null, so the oversized file took no slot.
            Assert.Equal(DBNull.Value, Site.Scalar("SELECT File2Name FROM WebOA_News WHERE Id = @p0", id));
        }

        [Fact]
        public void UploadRefusesAnEleventhAttachment()
        {
            var site = Site.Login();
            int id = NewNews(site, Site.Tag("n"), Bytes(10));
            var files = new Tuple<string, byte[]>[9];
            for (int i = 0; i < 9; i++) files[i] = Tuple.Create("f" + i + ".txt", Bytes(5));
            // Nine files added to the one from NewNews fill slots 0 to 9.
            Assert.Contains("\"fid\":9", site.Upload("App/OA/News/Adm/Upload.ashx", Site.Form("id", id.ToString()), files));
            // An eleventh file is refused.
            Assert.Contains("最多只能上传10个附件", site.Upload("App/OA/News/Adm/Upload.ashx", Site.Form("id", id.ToString()), Tuple.Create("x.txt", Bytes(5))));
        }

        [Fact]
        public void NewsListsWhatTheUserMayRead()
        {
            string tag = Site.Tag("n");
            var admin = Site.Login();
            NewNews(admin, tag, Bytes(10));
            var site = Site.Login("wangwu", "123456");
            Assert.Contains("getList", site.Get("App/OA/News/News.aspx"));
            // An item in category 0001 is readable by wangwu.
            Assert.Contains(tag, site.Call("App/OA/News/News.aspx", "getList", "{\"timestamp\":\"\"}"));
        }

        [Fact]
        public void DesktopWidgetListsUnreadNewsOnly()
        {
            string tag = Site.Tag("n");
            var admin = Site.Login();
            int id = NewNews(admin, tag, Bytes(10));
            var site = Site.Login("wangwu", "123456");
            // Unread items appear on the desktop with a link to View.aspx; once the item is viewed
            // it leaves the list.
            Assert.Contains(tag, site.Get("Default.aspx"));
            Assert.Contains("View.aspx?id=" + id, site.Html);
            site.Get("App/OA/News/View.aspx?id=" + id);
            Assert.DoesNotContain(tag, site.Get("Default.aspx"));
        }

        [Fact]
        public void ViewShowsItemServesAttachmentsAndRecordsReadAndReceipt()
        {
            string tag = Site.Tag("n");
            var admin = Site.Login();
            byte[] file = Bytes(5000);
            int id = NewNews(admin, tag, file);
            var site = Site.Login("zhangsan", "123456");
            string html = site.Get("App/OA/News/View.aspx?id=" + id);
            Assert.Contains(tag, html);
            Assert.Contains("<b>正文</b>", html);
            // The attachments are passed to linkFile as JSON, along with the handler path and the
            // file name.
            Assert.Contains("linkFile('Files','/App/OA/News/File.ashx',[{\"id\":\"" + id + "\",\"fid\":0,\"fileName\":\"a.bin\"", html);
            Assert.Equal(file, site.GetBytes("App/OA/News/File.ashx?id=" + id + "&fid=0&down=1"));
            // The handler also answers at the lower-case path, the form that getData links to
            // below.
            Assert.Equal(file, site.GetBytes("app/oa/news/file.ashx?id=" + id + "&fid=0&down=1"));
            // Slot 1 is empty, so GetBytes gives null.
            Assert.Null(site.GetBytes("App/OA/News/File.ashx?id=" + id + "&fid=1"));
            // After zhangsan's view, RuleRead holds zhangsan.
            Assert.Equal("zhangsan", Site.Scalar("SELECT RuleRead FROM WebOA_News WHERE Id = @p0", id));
            // Opening the page logs one view; setData below logs another, bringing the count to 2.
            Assert.Equal(1, Site.Scalar("SELECT COUNT(*) FROM system_View WHERE TableName = 'WebOA_News' AND RowId = @p0 AND UserName = 'zhangsan'", id));

            string data = site.Call("App/OA/News/View.aspx", "getData", "{\"id\":\"" + id + "\"}");
            Assert.Contains(tag, data);
            Assert.Contains("/app/oa/news/file.ashx?id=" + id + "&fid=0&down=1", data);
            site.Call("App/OA/News/View.aspx", "setData", "{\"id\":\"" + id + "\"}");
            Assert.Equal(2, Site.Scalar("SELECT COUNT(*) FROM system_View WHERE TableName = 'WebOA_News' AND RowId = @p0 AND UserName = 'zhangsan'", id));
            // setRevert raises RevertAmount and records zhangsan's receipt in system_Revert.
            site.Call("App/OA/News/View.aspx", "setRevert", "{\"id\":\"" + id + "\"}");
            Assert.Equal(1, Site.Scalar("SELECT RevertAmount FROM WebOA_News WHERE Id = @p0", id));
            Assert.Equal(1, Site.Scalar("SELECT COUNT(*) FROM system_Revert WHERE TableName = 'WebOA_News' AND RowId = @p0 AND UserName = 'zhangsan'", id));
        }

        [Fact]
        public void AQuotedAttachmentNameStaysInsideItsStringOnTheView()
        {
            int id = NewNews(Site.Login(), Site.Tag("n"), Bytes(10));
            // A file name with double quotes must come out escaped in the page's JSON.
            Site.Scalar("UPDATE WebOA_News SET File0Name = @p0 WHERE Id = @p1", "say \"hi\".txt", id);
            var site = Site.Login("zhangsan", "123456");
            Assert.Contains("\"fileName\":\"say \\\"hi\\\".txt\"", site.Get("App/OA/News/View.aspx?id=" + id));
        }

        [Fact]
        public void AUserWhoseNameHasAQuoteUploadsListsAndDeletesOwnNews()
        {
            string tag = Site.Tag("n"), user = Site.NewUser("o'");
            // The role OaNewsAdmin gives the quoted user the admin list, so each query below has
            // to carry the quote through.
            Site.Scalar("INSERT INTO system_UsersInRoles (UserName, RoleName) VALUES (@p0, 'OaNewsAdmin')", user);
            var site = Site.Login(user, "123456");
            int id = NewNews(site, tag, Bytes(10));
            Assert.Contains(tag, site.Call("App/OA/News/News.aspx", "getList", "{\"timestamp\":\"\"}"));
            Assert.Contains(tag, site.Get("Default.aspx"));
            Assert.Contains("0001", site.Call("App/OA/News/Adm/List.aspx", "getKind", "{}"));
            Assert.Contains(tag, site.Call("App/OA/News/Adm/List.aspx", "getList", "{\"kind\":\"\",\"search\":\"" + tag + "\"}"));
            Assert.Contains("\\\"data\\\":true", site.Call("App/OA/News/Adm/List.aspx", "delData", "{\"id\":\"" + id + "\"}"));
        }

        [Fact]
        public void ItemOfAKindTheUserMayNotReadShowsNowhere()
        {
            string tag = Site.Tag("n");
            var admin = Site.Login();
            // RuleRead 0001 limits the category to department 0001, which lisi belongs to, as
            // LibTests checks; wangwu is shut out below.
            string code = NewKind(tag, "0001");
            int id = NewNews(admin, tag, Bytes(10), code);
            var site = Site.Login("wangwu", "123456");
            Assert.DoesNotContain(tag, site.Call("App/OA/News/News.aspx", "getList", "{\"timestamp\":\"\"}"));
            Assert.DoesNotContain(tag, site.Get("Default.aspx"));
            // View shows the no-right text instead of the item, File.ashx gives nothing and
            // getData answers as if the item did not exist.
            Assert.DoesNotContain(tag, site.Get("App/OA/News/View.aspx?id=" + id));
            Assert.Contains("无权阅读", site.Html);
            Assert.Null(site.GetBytes("App/OA/News/File.ashx?id=" + id + "&fid=0"));
            Assert.Contains("该信息不存在", site.Call("App/OA/News/View.aspx", "getData", "{\"id\":\"" + id + "\"}"));
            // lisi, in department 0001, still sees the item.
            Assert.Contains(tag, Site.Login("lisi", "123456").Call("App/OA/News/News.aspx", "getList", "{\"timestamp\":\"\"}"));
        }
    }
}

/*
 * Drives the user and file pickers under App/com through logged-in Site sessions and checks the
 * HTML or page-method JSON they return. Each test logs in anew, so no cookies or page state are
 * shared between tests. Within a test, every Post sends back the hidden fields of the page before
 * it, so each step continues the postback state of the last Get or Post. File tests seed rows
 * through Insert, marked with a unique Tag so that keyword searches match only their own rows.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

namespace WebOA.Tests
{
    /// <summary>The pickers of App/com: users and files.</summary>
    public class PickerTests
    {
        /// <summary>
        /// The identity query runs in the same batch, so Scalar returns the new row's id;
        /// SCOPE_IDENTITY gives a decimal, hence Convert.ToInt32 rather than a cast.
        /// </summary>
        static int Insert(string sql, params object[] values)
        {
            return Convert.ToInt32(Site.Scalar(sql + "; SELECT SCOPE_IDENTITY()", values));
        }

        /// <summary>
        /// Returns the name of the tree checkbox whose title is the user name, such as
        /// TreeView1_cs_1_0, which a postback needs as the key to send with on. An empty string
        /// means no such checkbox is on the page.
        /// </summary>
        static string Box(Site site, string user) =>
            Regex.Match(site.Html, "name=\"(TreeView1_cs_[0-9_]+)\" type=\"checkbox\" title=\"" + user + "\"").Groups[1].Value;

        /// <summary>
        /// Counts the entries that carry the pick(this) handler, that is, the attachments the page
        /// offers.
        /// </summary>
        static int Picks(Site site) => Regex.Matches(site.Html, "onclick=\"pick\\(this\\)\"").Count;

        [Fact]
        public void UserPickerShowsTheTreeSearchesAndReturnsTheCheckedUsers()
        {
            var site = Site.Login();
            site.Get("App/com/SelectUserAffair.aspx?frm=f1");
            // The page for form f1 renders both departments and all three users as node text
            // between > and <.
            foreach (var name in new[] { "办公室", "技术部", "张三", "李四", "王五" }) Assert.Contains(">" + name + "<", site.Html);

            // Naming ddl_Expand as __EVENTTARGET fires its postback; with 0, the expand-state
            // field holds only a bar, so no node is open.
            site.Post(Site.Form("ddl_Expand", "0", "__EVENTTARGET", "ddl_Expand"));
            Assert.Contains("id=\"TreeView1_ExpandStates\" value=\"|\"", site.Html);
            site.Post(Site.Form("ddl_Expand", "-1", "__EVENTTARGET", "ddl_Expand"));
            // With -1, the expand state lists node 0_1.
            Assert.Contains("|0_1|", site.Html);

            // The keyword filters the tree, so a name without the keyword drops out.
            site.Post(Site.Form("tbx_Keyword", "李", "btnSearch", "搜索"));
            Assert.Contains(">李四<", site.Html);
            Assert.DoesNotContain(">张三<", site.Html);
            // The keyword is sent again with lisi's checkbox on and the OK button; the reply is
            // only a script handing form id, user name and true name to parent.parent.popup.
            site.Post(Site.Form("tbx_Keyword", "李", Box(site, "lisi"), "on", "btn_Ok", "确定"));
            Assert.Equal("<script language='javascript'>parent.parent.popup(new Array('f1','lisi','李四'));</script>", site.Html);
        }

        [Fact]
        public void UserPickerPageMethodsListKindsUsersAndSearchByNameOrInitials()
        {
            var site = Site.Login();
            string kinds = site.Call("App/com/SelectUser.aspx", "getKind", "{}");
            // The reply is the JSON envelope whose value is itself JSON text, which is why the
            // inner quotes appear escaped as backslash-quote.
            Assert.Contains("\\\"code\\\":\\\"0002\\\",\\\"name\\\":\\\"技术部\\\",\\\"total\\\":", kinds);
            string list = site.Call("App/com/SelectUser.aspx", "getList", "{\"kind\":\"0002\"}");
            // Kind 0002 lists wangwu but not zhangsan, whose kind is 0000 as the search reply
            // shows.
            Assert.Contains("wangwu", list);
            Assert.DoesNotContain("zhangsan", list);
            Assert.Contains("zhangsan", site.Call("App/com/SelectUser.aspx", "search", "{\"search\":\"张\"}"));
            // ZS matches zhangsan through the initials of his true name, and does not match lisi.
            string spell = site.Call("App/com/SelectUser.aspx", "search", "{\"search\":\"ZS\"}");
            Assert.Contains("\\\"userName\\\":\\\"zhangsan\\\",\\\"trueName\\\":\\\"张三\\\",\\\"kind\\\":\\\"0000\\\"", spell);
            Assert.DoesNotContain("lisi", spell);
            // A search text ending in a single quote that matches no one still returns an empty
            // data array.
            Assert.Contains("{\\\"data\\\":[],", site.Call("App/com/SelectUser.aspx", "search", "{\"search\":\"没有此人'\"}"));
        }

        [Fact]
        public void UnitsAreCheckableOnlyForMassUsersAndValPreselects()
        {
            var admin = Site.Login();
            // val holds a user name and a kind code separated by a comma; both come back checked,
            // while zhangsan's box does not.
            admin.Get("App/com/SelectUser.aspx?val=lisi,0002");
            Assert.Contains("name=\"TreeView1_cs_1_0\" type=\"checkbox\"", admin.Html);
            Assert.Contains("title=\"lisi\" checked=\"checked\"", admin.Html);
            Assert.Contains("name=\"TreeView1_cs_1_1\" type=\"checkbox\" checked=\"checked\"", admin.Html);
            Assert.DoesNotContain("title=\"zhangsan\" checked", admin.Html);
            // An empty keyword search rebuilds the tree, and the checkbox TreeView1_cs_1_0 is
            // still rendered.
            admin.Post(Site.Form("tbx_Keyword", "", "btnSearch", "搜索"));
            Assert.Contains("name=\"TreeView1_cs_1_0\" type=\"checkbox\"", admin.Html);
            // Post resends only hidden fields, so no checkbox is sent and popup gets three empty
            // strings.
            admin.Post(Site.Form("btn_Ok", "确定"));
            Assert.Contains("popup(new Array('','',''))", admin.Html);

            var user = Site.Login("zhangsan", "123456");
            user.Get("App/com/SelectUser.aspx");
            // Logged in as zhangsan, TreeView1_cs_1_0 is not rendered, yet the user checkboxes
            // such as wangwu's still are.
            Assert.DoesNotContain("name=\"TreeView1_cs_1_0\"", user.Html);
            Assert.NotEqual("", Box(user, "wangwu"));
        }

        [Fact]
        public void FilePickerListsStoredAttachmentsByKindOrKeyword()
        {
            string tag = Site.Tag("p");
            // An admin row with attachments in slots 0 and 3, and below a zhangsan row, all under
            // the same tag.
            int id = Insert("INSERT INTO WebOA_News (Subject, Addresser, File0Name, File0Size, File3Name, File3Size) VALUES (@p0, 'admin', @p1, 6, @p2, 7)",
                tag, tag + ".txt", tag + ".doc");
            Insert("INSERT INTO WebOA_News (Subject, Addresser, File0Name, File0Size) VALUES (@p0, 'zhangsan', @p1, 6)", tag, tag + ".xls");
            var site = Site.Login();
            site.Get("App/com/SelectFile.aspx");
            site.Post(Site.Form("tbx_Keyword", tag, "btnSearch", "搜索"));
            Assert.Equal(2, Picks(site));
            // data-value is the row id and the slot, so row 57 with its slot-3 file gives 57,3.
            Assert.Contains("data-value='" + id + ",3' data-text='" + tag + ".doc'", site.Html);
            // The row added by zhangsan is not listed for admin.
            Assert.DoesNotContain(tag + ".xls", site.Html);

            // Selecting kind 0001 through its postback hides both rows, which were inserted
            // without a Kind.
            site.Post(Site.Form("tbx_Keyword", tag, "ddl_Kind", "0001", "__EVENTTARGET", "ddl_Kind"));
            Assert.DoesNotContain(tag, site.Html);
            site.Post(Site.Form("tbx_Keyword", tag, "ddl_Kind", "0001", "btnSearch", "搜索"));
            // Pressing search afterwards resets the kind list to its empty option and lists both
            // attachments again.
            Assert.Contains("<option selected=\"selected\" value=\"\">", site.Html);
            Assert.Equal(2, Picks(site));
        }

        [Fact]
        public void AffairFilePickerListsTheOwnAffairsBySubjectAndKeyword()
        {
            string tag = Site.Tag("p");
            // Two admin affairs with files in slots 0 and 2, and one zhangsan affair, all kind
            // 0001 and team 9999.
            int first = Insert("INSERT INTO WebOA_Affair (Kind, Team, Subject, Addresser, File0Name, File0Size) VALUES ('0001', '9999', @p0, 'admin', 'a.txt', 1)", tag + "一");
            int second = Insert("INSERT INTO WebOA_Affair (Kind, Team, Subject, Addresser, File2Name, File2Size) VALUES ('0001', '9999', @p0, 'admin', 'b.txt', 1)", tag + "二");
            Insert("INSERT INTO WebOA_Affair (Kind, Team, Subject, Addresser, File0Name, File0Size) VALUES ('0001', '9999', @p0, 'zhangsan', 'c.txt', 1)", tag + "三");
            var site = Site.Login();
            site.Get("App/com/SelectFileAffair.aspx");
            site.Post(Site.Form("tbxKeyword", tag, "btnSearch", "搜索"));
            // The subject list holds only admin's two affairs, and one subject's file is listed at
            // a time.
            Assert.Equal(2, Regex.Matches(site.Html, "<option[^>]*>" + tag).Count);
            Assert.Contains("data-value='" + second + ",2' data-text='b.txt'", site.Html);
            Assert.Equal(1, Picks(site));

            // Choosing the first affair through its postback lists its slot-0 file instead.
            site.Post(Site.Form("tbxKeyword", tag, "ddlSubject", first.ToString(), "__EVENTTARGET", "ddlSubject"));
            Assert.Contains("data-value='" + first + ",0' data-text='a.txt'", site.Html);
            Assert.Equal(1, Picks(site));

            // The third subject belongs to zhangsan, so admin gets no options and nothing to pick.
            site.Post(Site.Form("tbxKeyword", tag + "三", "btnSearch", "搜索"));
            Assert.DoesNotContain("<option", site.Html);
            Assert.Equal(0, Picks(site));
        }
    }
}

/*
 * Code-behind for a listing page of WebOA_News records. Init handlers fill the date range and the
 * Addresser hidden field, and a SqlDataSource-bound GridView shows the rows. The grid's pager
 * drop-downs reach the grid by walking up four Parent levels, and a bulk delete removes each
 * checked row. Three static WebMethods return JSON strings shaped {"data":...,"error":""} for a
 * mobile client, each filtering news by Addresser = @User for the signed-in user.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace WebOA.App.OA.News.Adm
{
    public partial class List : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            this.tbx_Keyword.Focus();
            // ddl_Kind is bound only on the first request, so postbacks keep whatever the list
            // already holds.
            if (!this.IsPostBack)
            {
                ddl_Kind.DataBind();
            }
        }

        protected void Date1_Init(object sender, EventArgs e)
        {
            TextBox tbx = (TextBox)sender;
            // The default start of the search range is one year before today, in the server
            // culture's short date format; with Date2_Init setting today, the default window spans
            // twelve months.
            tbx.Text = DateTime.Today.AddYears(-1).ToShortDateString();
        }

        protected void Date2_Init(object sender, EventArgs e)
        {
            TextBox tbx = (TextBox)sender;
            tbx.Text = DateTime.Today.ToShortDateString();
        }

        protected void Addresser_Init(object sender, EventArgs e)
        {
            HiddenField tbx = (HiddenField)sender;
            // Members of either admin role get "*" in the Addresser field; everyone else gets
            // their own user name.
            if (Roles.IsUserInRole("OaNewsAdmin") || Roles.IsUserInRole("OaAdmin"))
            {
                tbx.Value = "*";
            }
            else
            {
                tbx.Value = this.User.Identity.Name;
            }
        }

        protected void CleanKeyword(object sender, EventArgs e)
        {
            this.tbx_Keyword.Text = "";
        }

        protected void SqlDataSource1_Selected(object sender, SqlDataSourceStatusEventArgs e)
        {
            // e.AffectedRows becomes the total label; for example, 25 rows gives 当前有25条记录.
            this.lbl_Total.Text = "当前有" + e.AffectedRows.ToString() + "条记录";
        }

        protected void ddlPageSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Four Parent hops from the drop-down must land on the GridView; any change to how the
            // pager template nests it makes this cast throw InvalidCastException.
            GridView gv = (GridView)(((DropDownList)sender).Parent.Parent.Parent.Parent);
            gv.PageSize = Convert.ToInt32(((DropDownList)sender).SelectedValue);
        }

        protected void ddlPageIndex_Init(object sender, EventArgs e)
        {
            DropDownList ddl = sender as DropDownList;
            GridView gv = (GridView)(ddl.Parent.Parent.Parent.Parent);
            // Adds one item per page: the value is the zero-based index and the text is one-based.
            // For example, with 3 pages, value 1 shows 第2页/共3页.
            for (int i = 0; i < gv.PageCount; i++)
            {
                ddl.Items.Add(new ListItem("第" + (i + 1) + "页/共" + gv.PageCount + "页", i.ToString()));
            }
        }

        protected void ddlPageIndex_SelectedIndexChanged(object sender, EventArgs e)
        {
            GridView gv = (GridView)(((DropDownList)sender).Parent.Parent.Parent.Parent);
            // SelectedValue is the zero-based page index built in ddlPageIndex_Init.
            gv.PageIndex = Convert.ToInt32(((DropDownList)sender).SelectedValue);
        }

        protected void GridView1_DataBound(object sender, EventArgs e)
        {
            // The pager row is forced visible whenever rows exist, so the page-size and page-index
            // drop-downs stay reachable even on a single page; with no rows BottomPagerRow is left
            // alone.
            if (this.GridView1.Rows.Count > 0)
            {
                this.GridView1.BottomPagerRow.Visible = true;
            }
        }

        protected void lbtDeleteAll_Click(object sender, EventArgs e)
        {
            foreach (GridViewRow gvr in this.GridView1.Rows)
            {
                if (((CheckBox)gvr.FindControl("cbxCheck")).Checked)
                {
                    int i = gvr.RowIndex;
                    // Each checked row sets the delete parameter to its data key and runs its own
                    // Delete, so N checked rows issue N delete commands. The log line reads
                    // Subject from DataKeys[i].Values, so Subject must be among the grid's data
                    // keys.
                    this.SqlDataSource1.DeleteParameters["original_Id"].DefaultValue = this.GridView1.DataKeys[i].Value.ToString();
                    this.SqlDataSource1.Delete();
                    Web.Lib.MyLog("应用日志", 1, "删除信息“" + GridView1.DataKeys[i].Values["Subject"].ToString() + "”成功", "", this.Request.UserHostAddress, this.User.Identity.Name);
                }
            }
        }

        #region 移动端接口

        [WebMethod]
        public static string getKind()
        {
            // Lists kinds that pass the RuleWrite fragment from Web.Lib.MyRule with Censor = 1,
            // ordered by Code. The name is indented by Len(Code)/4-1 full-width spaces, so a
            // 4-character code gets none and an 8-character code gets one. total counts the
            // caller's own news in that kind.
            string data = Web.Lib.ToJson(Lib.GetTable("WebOA_NewsKind", "code, Replicate('　',Len([Code])/4-1)+[Name] as name,(SELECT COUNT(*) FROM WebOA_News WHERE Kind = WebOA_NewsKind.Code AND Addresser = @User) AS total", Web.Lib.MyRule("RuleWrite", System.Web.HttpContext.Current.User.Identity.Name, 1) + " AND Censor = 1 ORDER BY Code", Lib.Param("@User", System.Web.HttpContext.Current.User.Identity.Name)));
            return "{\"data\":" + data + ",\"error\":\"\"}";
        }

        [WebMethod]
        public static string getList(string kind, string search)
        {
            // Null becomes an empty string, and single quotes are doubled because both values are
            // spliced into SQL literals.
            kind = (kind ?? "").Replace("'", "''");
            search = (search ?? "").Replace("'", "''");
            // An empty kind makes the CASE compare Kind with itself, so no kind filter applies.
            // search matches anywhere in Subject, and title is the first 18 characters of Subject.
            string data = Web.Lib.ToJson(Lib.Query("SELECT WebOA_News.id, WebOA_News.subject, WebOA_News.addresserText, LEFT (WebOA_News.Subject, 18) AS title, WebOA_News.addresserText, CONVERT(VARCHAR(10),WebOA_News.SendTime,120) AS sendTime,WebOA_NewsKind.Code FROM WebOA_News INNER JOIN WebOA_NewsKind ON WebOA_News.Kind = WebOA_NewsKind.Code WHERE WebOA_News.Censor = 1 AND WebOA_News.Subject IS NOT NULL AND WebOA_News.Kind = (CASE WHEN '" + kind + "' = '' THEN WebOA_News.Kind ELSE '" + kind + "' END) AND WebOA_News.Subject LIKE '%" + search + "%' AND Addresser = @User ORDER BY WebOA_News.Id Desc", Lib.Param("@User", System.Web.HttpContext.Current.User.Identity.Name)));
            return "{\"data\":" + data + ",\"error\":\"\"}";
        }

        [WebMethod]
        public static string delData(string id)
        {
            string success = "false";
            long numId;
            // The id must parse as a long before it is concatenated. Success needs Lib.DEL to
            // report more than zero rows for that Id with Addresser equal to the caller, so a
            // non-numeric id or another user's record yields data false.
            if (long.TryParse(id, out numId) && Lib.DEL("WebOA_News", "Id = " + numId + " AND Addresser = @User", Lib.Param("@User", System.Web.HttpContext.Current.User.Identity.Name)) > 0)
            {
                success = "true";
                Web.Lib.MyLog("应用日志", 1, "信息中心中ID为“" + id + "”的记录删除成功！", "", System.Web.HttpContext.Current.Request.UserHostAddress, System.Web.HttpContext.Current.User.Identity.Name);
            }
            return "{\"data\":" + success + ",\"error\":\"\"}";
        }
        #endregion
    }
}

/*
 * Lists the affairs still waiting on the current user, with the same date, keyword, count and
 * pager wiring as the finished list. A button and a page method set Censor to 0 on chosen rows.
 * Besides the MyRule condition, both the grid and getList drop rows whose Team is '9999' when the
 * user's name already appears in the comma-separated RuleRead column. getNodes returns a kind's
 * nodes from a given node onward.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace WebOA.App.OA.Affair
{
    public partial class Receive : Page
    {
        protected void Page_Load(object sender, EventArgs e) {
            tbx_Keyword.Focus();
            if (!IsPostBack) {
                ddl_Kind.DataBind();
            }            
        }

        protected void Date1_Init(object sender, EventArgs e) {
            TextBox tbx_Date = (TextBox)sender;
            tbx_Date.Text = DateTime.Today.AddYears(-1).ToShortDateString();
        }

        protected void Date2_Init(object sender, EventArgs e) {
            TextBox tbx_Date = (TextBox)sender;
            tbx_Date.Text = DateTime.Today.ToShortDateString();
        }

        protected void CleanKeyword(object sender, EventArgs e) {
            this.tbx_Keyword.Text = "";
        }
        
        protected void Addresser_Init(object sender, EventArgs e) {
            HiddenField Addresser = (HiddenField)sender;
            Addresser.Value = User.Identity.Name;
        }

        protected void SqlDataSource1_Init(object sender, EventArgs e) {
            // Registers the @User value that the text appended below refers to; it has to exist
            // before the command runs.
            SqlDataSource1.SelectParameters.Add("User", User.Identity.Name);
            // Wrapping RuleRead in commas makes the match whole-name: 'u1,u2' becomes ',u1,u2,',
            // which contains ',u2,' but not ',u,'. ISNULL turns a null list into ',,', so such
            // rows stay in the list.
            SqlDataSource1.SelectCommand += " AND (Team <> '9999' OR ',' + ISNULL(RuleRead,'') + ',' NOT LIKE '%,' + @User + ',%') AND " + Web.Lib.MyRule("Recipients", User.Identity.Name, 0) + " ORDER BY SendTime Desc, Id Desc";
        }

        protected void SqlDataSource1_Selected(object sender, SqlDataSourceStatusEventArgs e) {
            lbl_Total.Text = "当前有" + e.AffectedRows.ToString() + "件待办事务";
        }

        protected void ddlPageSize_SelectedIndexChanged(object sender, EventArgs e) {
            (((sender as DropDownList).Parent.Parent.Parent.Parent) as GridView).PageSize = Convert.ToInt32((sender as DropDownList).SelectedValue);
        }

        protected void ddlPageIndex_Init(object sender, EventArgs e) {
            DropDownList ddl = sender as DropDownList;
            GridView gv = ((ddl.Parent.Parent.Parent.Parent) as GridView);
            for (int i = 0; i < gv.PageCount; i++) {
                ddl.Items.Add(new ListItem("第" + (i + 1) + "页/共" + gv.PageCount + "页", i.ToString()));
            }
        }

        protected void ddlPageIndex_SelectedIndexChanged(object sender, EventArgs e) {
            (((sender as DropDownList).Parent.Parent.Parent.Parent) as GridView).PageIndex = Convert.ToInt32((sender as DropDownList).SelectedValue);
        }

        protected void GridView1_DataBound(object sender, EventArgs e) {
            if (GridView1.Rows.Count > 0) GridView1.BottomPagerRow.Visible = true;
        }

        protected void lbtDraft_Click(object sender, EventArgs e) {
            foreach (GridViewRow gvr in GridView1.Rows) {
                // Each row must hold a CheckBox with ID cbxCheck. The key is read from DataKeys by
                // row index, so GridView1 needs DataKeyNames set.
                if ((gvr.FindControl("cbxCheck") as CheckBox).Checked) {
                    int id = int.Parse(GridView1.DataKeys[gvr.RowIndex].Value.ToString());
                    Lib.UPD("WebOA_Affair", "Censor = 0", "Id = " + id);
                }
            }
            // Rebinds so that rows whose Censor was just cleared drop out under the markup query,
            // then asks the parent frame to refresh its tab_Main tab.
            GridView1.DataBind();
            ClientScript.RegisterClientScriptBlock(GetType(), "", "parent.tabpanel.refresh(\"tab_Main\");", true);
        }

        [System.Web.Services.WebMethod]
        public static string getList(string date1, string date2, string search) {
            // Uses the same filters as the grid with inclusive date bounds. Unlike Find's getList,
            // @User goes through Lib.Param for the RuleRead test.
            string json = Web.Lib.ToJson(Lib.Query("SELECT id, orderNo, kind, team, subject, addresserText, title, recipientsText, viewAmount, CONVERT(VARCHAR(10),SendTime,120) AS sendTime, censor FROM WebOA_Affair WHERE DATEDIFF(day, '" + (date1 ?? "").Replace("'", "''")
                + "', SendTime) >= 0 AND DATEDIFF(day, '" + (date2 ?? "").Replace("'", "''") + "', SendTime) <= 0 AND Subject LIKE '%" + (search ?? "").Replace("'", "''") + "%' AND "
                + Web.Lib.MyRule("Recipients", HttpContext.Current.User.Identity.Name, 0) + " AND (Team <> '9999' OR ',' + ISNULL(RuleRead,'') + ',' NOT LIKE '%,' + @User + ',%') ORDER BY SendTime Desc, Id Desc", Lib.Param("@User", HttpContext.Current.User.Identity.Name)));
            return "{\"data\":" + json + ",\"error\":\"\"}";
        }

        [System.Web.Services.WebMethod]
        public static string getNodes(string node) {
            // Returns the kinds whose Code shares the node's first four characters and whose
            // OrderNo is at least the node's own, in flow order. A null node or one shorter than
            // four characters makes Substring throw.
            string json = Web.Lib.ToJson(Lib.GetTable("WebOA_AffairKind", "Name, RuleWriteText", "Code LIKE '" + node.Substring(0, 4).Replace("'", "''") + "%' AND OrderNo >= (SELECT OrderNo FROM WebOA_AffairKind WHERE Code = '" + node.Replace("'", "''") + "') AND Censor = 1 ORDER BY OrderNo,Code"));
            return "{\"data\":" + json + ",\"error\":\"\"}";
        }

        [System.Web.Services.WebMethod]
        public static string banData(string id) {
            string json = "false";
            int idValue;
            // Returns true only when id parses as an integer and the update, limited by the MyRule
            // condition, changes at least one row; otherwise data is false.
            if (int.TryParse(id, out idValue) && Lib.UPD("WebOA_Affair", "Censor = 0", "Id = " + id + " AND " + Web.Lib.MyRule("Recipients", HttpContext.Current.User.Identity.Name, 0)) > 0)
                json = "true";
            return "{\"data\":" + json + ",\"error\":\"\"}";
        }

    }
}

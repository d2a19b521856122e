/*
 * Lists the current user's finished affairs in a GridView bound to SqlDataSource1, with date-range
 * and keyword filters, and offers a JSON page method that runs a similar query for script callers.
 * At Init, the SELECT from the markup gets the Web.Lib.MyRule condition and a newest-first order
 * added to it. The Selected event then writes the row count into lbl_Total. The pager dropdowns
 * sit inside the grid's pager and reach the grid by walking four Parent levels up.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace WebOA.App.OA.Affair
{
    public partial class Find : Page
    {
        protected void Page_Load(object sender, EventArgs e) {
            tbx_Keyword.Focus();
            if (!IsPostBack) {
                ddl_Kind.DataBind();
            }            
        }

        protected void Date1_Init(object sender, EventArgs e) {
            TextBox tbx_Date = (TextBox)sender;
            // Starts the range one year before today, so the first load covers the last twelve
            // months up to Date2's default of today.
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
            // This runs before the source selects, so the appended text must continue a WHERE
            // clause in the markup command. It adds the MyRule condition for Recipients and sorts
            // by SendTime, then Id, both descending.
            SqlDataSource1.SelectCommand += " AND " + Web.Lib.MyRule("Recipients", User.Identity.Name, 0) + " ORDER BY SendTime Desc, Id Desc";
        }

        protected void SqlDataSource1_Selected(object sender, SqlDataSourceStatusEventArgs e) {
            lbl_Total.Text = "当前有" + e.AffectedRows.ToString() + "件办毕事务";
        }

        protected void ddlPageSize_SelectedIndexChanged(object sender, EventArgs e) {
            (((sender as DropDownList).Parent.Parent.Parent.Parent) as GridView).PageSize = Convert.ToInt32((sender as DropDownList).SelectedValue);
        }

        protected void ddlPageIndex_Init(object sender, EventArgs e) {
            DropDownList ddl = sender as DropDownList;
            GridView gv = ((ddl.Parent.Parent.Parent.Parent) as GridView);
            for (int i = 0; i < gv.PageCount; i++) {
                // The item text counts from one, but the value is the zero-based PageIndex: with
                // PageCount 3 the items carry the values 0, 1 and 2.
                ddl.Items.Add(new ListItem("第" + (i + 1) + "页/共" + gv.PageCount + "页", i.ToString()));
            }
        }

        protected void ddlPageIndex_SelectedIndexChanged(object sender, EventArgs e) {
            (((sender as DropDownList).Parent.Parent.Parent.Parent) as GridView).PageIndex = Convert.ToInt32((sender as DropDownList).SelectedValue);
        }

        protected void GridView1_DataBound(object sender, EventArgs e) {
            // Shows the bottom pager even when there is only one page, but only when the result
            // has rows.
            if (GridView1.Rows.Count > 0) GridView1.BottomPagerRow.Visible = true;
        }

        [System.Web.Services.WebMethod]
        public static string getList(string date1, string date2, string search) {
            // DATEDIFF(day, date1, SendTime) >= 0 keeps rows sent on or after date1's day, and the
            // date2 test keeps rows sent on or before date2's day, so both ends are inclusive.
            // Null arguments become empty strings.
            string json = Web.Lib.ToJson(Lib.GetTable("SELECT id, orderNo, subject, addresserText, title, recipientsText, viewAmount, CONVERT(VARCHAR(10),SendTime,120) AS sendTime FROM WebOA_Affair WHERE Team = '9999' AND "
                + Web.Lib.MyRule("Recipients", HttpContext.Current.User.Identity.Name, 0)
                + " AND Censor = 1 AND DATEDIFF(day, '" + (date1 ?? "").Replace("'", "''") + "', SendTime) >= 0 AND DATEDIFF(day, '" + (date2 ?? "").Replace("'", "''") + "', SendTime) <= 0 AND Subject LIKE '%" + (search ?? "").Replace("'", "''")
                + "%' ORDER BY SendTime Desc, Id Desc"));
            return "{\"data\":" + json + ",\"error\":\"\"}";
        }
    }
}

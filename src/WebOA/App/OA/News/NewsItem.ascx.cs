/*
 * User control that lists news for the desktop. At init it appends to its declared SelectCommand
 * the same DesktopNews-driven filters and ordering used by News.getList. It shows the returned row
 * count and the title of the OaNews entry in system_Applications, and it swaps row CSS classes on
 * hover.
 */
using System;
using System.Configuration;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace WebOA.App.OA.News
{
    public partial class NewsItem : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void lblTitle_Init(object sender, EventArgs e)
        {
            lblTitle.Text = Web.Lib.GetField("system_Applications", "Name", "Code = 'OaNews'");
        }

        protected void SqlDataSource1_Init(object sender, EventArgs e)
        {
            // Supplies @User for the RuleRead conditions appended below; the -1 branch does not
            // reference it.
            SqlDataSource1.SelectParameters.Add("User", Page.User.Identity.Name);
            int months = 0;
            if (ConfigurationManager.AppSettings["DesktopNews"] != null)
            {
                months = Convert.ToInt16(ConfigurationManager.AppSettings["DesktopNews"]);
            }
            if (months == -1)
            {
                // The declared SelectCommand must end inside a WHERE clause with no ORDER BY,
                // because every branch appends AND conditions and then an ORDER BY.
                SqlDataSource1.SelectCommand += " AND " + Web.Lib.MyRule("WebOA_NewsKind.RuleRead", Page.User.Identity.Name, 1) + " ORDER BY WebOA_News.OrderNo,WebOA_News.SendTime Desc";
            }
            else if (months == 0)
            {
                SqlDataSource1.SelectCommand += " AND " + Web.Lib.MyRule("WebOA_NewsKind.RuleRead", Page.User.Identity.Name, 1) + " AND (',' + ISNULL(WebOA_News.RuleRead,'') + ',' NOT LIKE '%,' + @User + ',%') ORDER BY WebOA_News.OrderNo,WebOA_News.SendTime Desc";
            }
            else
            {
                SqlDataSource1.SelectCommand += " AND " + Web.Lib.MyRule("WebOA_NewsKind.RuleRead", Page.User.Identity.Name, 1) + " AND (',' + ISNULL(WebOA_News.RuleRead,'') + ',' NOT LIKE '%,' + @User + ',%') AND (DATEADD(month," + months + ",WebOA_News.SendTime) >= getdate()) ORDER BY WebOA_News.OrderNo,WebOA_News.SendTime Desc";
            }
        }

        protected void SqlDataSource1_Selected(object sender, SqlDataSourceStatusEventArgs e)
        {
            // lblTotal shows the row count; for example, 7 rows shows 7.
            this.lblTotal.Text = e.AffectedRows.ToString();
        }

        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                // Hovering a data row switches it to the grid_foot class, and leaving switches it
                // back to grid_body; header and footer rows are skipped.
                e.Row.Attributes.Add("onmouseover", "this.className='grid_foot'");
                e.Row.Attributes.Add("onmouseout", "this.className='grid_body'");
            }
        }
    }
}

/*
 * Fills a desktop list of affairs for the signed-in user. The title label takes the application
 * name from Lib.GetField. Before the grid binds, the data source's Init handler adds the user
 * parameter, the read and recipient filters, an optional age limit and the sort order to the
 * select command. The Selected event then copies the row count into the total label. Row binding
 * adds hover class switching.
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

using Web;

namespace WebOA.App.OA.Affair
{
    public class AffairItem : System.Web.UI.UserControl
    {
        protected SqlDataSource SqlDataSource1;
        protected Image Image1;
        protected Label lblTitle;
        protected Label lblTotal;
        protected ImageButton ibtMore;
        protected GridView GridView1;

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        protected void lblTitle_Init(object sender, EventArgs e)
        {
            this.lblTitle.Text = Lib.GetField("system_Applications", "Name", "Code = 'OaAffair'");
        }

        protected void SqlDataSource1_Init(object sender, EventArgs e)
        {
            SqlDataSource1.SelectParameters.Add("User", HttpContext.Current.User.Identity.Name);
            // Every addition starts with AND, so the markup's SelectCommand must already end
            // inside a WHERE clause. Commas around both RuleRead and @User make LIKE match whole
            // entries only: RuleRead 'ab,cd' and user 'c' compare ',ab,cd,' with '%,c,%' and do
            // not match. Team 9999 rows whose list does contain the user are dropped, and ISNULL
            // treats a NULL list as empty.
            SqlDataSource1.SelectCommand += " AND (Team <> '9999' OR ',' + ISNULL(RuleRead,'') + ',' NOT LIKE '%,' + @User + ',%') AND " + Web.Lib.MyRule("Recipients", this.Page.User.Identity.Name, 0);
            
            int months = 0;
            if (ConfigurationManager.AppSettings["DesktopAffair"] != null)
            {
                months = Convert.ToInt16(ConfigurationManager.AppSettings["DesktopAffair"]);
            }
            // With DesktopAffair = 3, only rows whose SendTime plus three months is not before now
            // remain. A missing setting, 0 or a negative value adds no date limit.
            if (months > 0) { SqlDataSource1.SelectCommand += " AND (DATEADD(month," + months + ",SendTime) >= getdate())"; }

            SqlDataSource1.SelectCommand += " ORDER BY revertTime Desc";
        }
        protected void SqlDataSource1_Selected(object sender, SqlDataSourceStatusEventArgs e)
        {
            this.lblTotal.Text = e.AffectedRows.ToString();
        }

        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes.Add("onmouseover", "this.className='grid_foot'");
                e.Row.Attributes.Add("onmouseout", "this.className='grid_body'");
            }
        }

    }
}

/*
 * Backs a file search page where a kind drop-down and a keyword box filter a grid. The kind list
 * is bound at Init. Searching resets the kind to its first item, and choosing a kind clears the
 * keyword, so each filter is applied without the other. The user's name goes into a hidden field,
 * and data rows get hover styling.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace WebOA.App.Common
{
    /// <summary>
    /// 文件查询
    /// </summary>
    public partial class SelectFile : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            this.tbx_Keyword.Focus();
        }

        protected void ddl_Kind_Init(object sender, EventArgs e)
        {
            this.ddl_Kind.DataBind();
        }

        protected void UserName_Init(object sender, EventArgs e)
        {
            HiddenField usn = (HiddenField)sender;
            usn.Value = User.Identity.Name;
        }

        protected void btn_Search_Click(object sender, EventArgs e)
        {
            ddl_Kind.SelectedIndex = 0;
        }

        protected void ddl_Kind_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.tbx_Keyword.Text = "";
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

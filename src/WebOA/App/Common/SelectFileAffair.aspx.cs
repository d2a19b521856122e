/*
 * Backs a document picker: a subject drop-down and a keyword box drive a grid of documents. The
 * subject list is bound at Init and rebuilt on search, and a subject change rebinds the grid. The
 * signed-in user's name goes into a hidden field at Init, and data rows get hover styling.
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
    /// 公文页 选择文档
    /// </summary>
    public partial class SelectFileAffair : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            this.tbxKeyword.Focus();
        }

        protected void ddlSubject_Init(object sender, EventArgs e)
        {
            // Binding at Init fills the items before posted values are applied, so the chosen
            // subject survives postbacks.
            this.ddlSubject.DataBind();
        }

        protected void ddlSubjectSelectedIndexChanged(object sender, EventArgs e)
        {
            this.GridView1.DataBind();
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            this.ddlSubject.Items.Clear();
            this.ddlSubject.DataBind();
        }

        protected void UserName_Init(object sender, EventArgs e)
        {
            HiddenField usn = (HiddenField)sender;
            usn.Value = User.Identity.Name;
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

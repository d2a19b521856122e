namespace WebOA.App.Common
{
    public partial class SelectFileAffair
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.SqlDataSource SqlDataSource1;

        protected global::System.Web.UI.WebControls.HiddenField UserName;

        protected global::System.Web.UI.WebControls.DropDownList ddlSubject;

        protected global::System.Web.UI.WebControls.TextBox tbxKeyword;

        protected global::System.Web.UI.WebControls.Button btnSearch;

        protected global::System.Web.UI.WebControls.GridView GridView1;
    }
}

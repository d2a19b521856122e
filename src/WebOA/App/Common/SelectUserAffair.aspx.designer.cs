namespace WebOA.App.Common
{
    public partial class SelectUserAffair
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.TreeView TreeView1;

        protected global::System.Web.UI.WebControls.Button btn_Clear;

        protected global::System.Web.UI.WebControls.DropDownList ddl_Expand;

        protected global::System.Web.UI.WebControls.TextBox tbx_Keyword;

        protected global::System.Web.UI.WebControls.Button btnSearch;

        protected global::System.Web.UI.WebControls.Button btn_Ok;
    }
}

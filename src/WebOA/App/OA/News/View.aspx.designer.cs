namespace WebOA.App.OA.News
{
    public partial class View
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.SqlDataSource SqlDataSource1;

        protected global::System.Web.UI.WebControls.FormView FormView1;
    }
}

namespace WebOA.App.OA.Affair
{
    public partial class Work
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}

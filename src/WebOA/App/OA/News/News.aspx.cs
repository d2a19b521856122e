/*
 * Page with one static WebMethod that returns up to 20 approved news items as JSON for a phone
 * client, limited to items sent after the given timestamp when one is supplied. The DesktopNews
 * app setting picks the filter. -1 applies only the category read rule. 0 also excludes items
 * whose comma-separated RuleRead column contains the user. Any other value additionally keeps only
 * items sent within that many months. Each row also carries the server's current time in style
 * 121, a value the timestamp parameter can take on a later call.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

//手机端接口
namespace WebOA.App.OA.News
{
    public partial class News : System.Web.UI.Page
    {
        #region 手机端接口

        [WebMethod]
        public static string getList(string timestamp)
        {
            string SQL = "SELECT TOP 20 WebOA_News.id, WebOA_News.subject, WebOA_News.addresserText, CONVERT(VARCHAR(5),WebOA_News.SendTime,110) AS sendTime, CONVERT(VARCHAR(24), GETDATE(), 121) AS timestamp FROM WebOA_News INNER JOIN WebOA_NewsKind ON WebOA_News.Kind = WebOA_NewsKind.Code WHERE (WebOA_News.Censor = 1) AND (WebOA_News.Subject IS NOT NULL)";
            // A null timestamp passes this test and becomes SendTime > '', which SQL Server reads
            // as its base date, so nothing is filtered out.
            if(timestamp != "")
            {
                SQL += " AND WebOA_News.SendTime > '"+ (timestamp ?? "").Replace("'", "''") + "'";
            }
            int months = 0;
            if (ConfigurationManager.AppSettings["DesktopNews"] != null)
            {
                // Convert.ToInt16 throws if the setting is not a number in the Int16 range.
                months = Convert.ToInt16(ConfigurationManager.AppSettings["DesktopNews"]);
            }
            if (months == -1)
            {
                SQL += " AND " + Web.Lib.MyRule("WebOA_NewsKind.RuleRead", System.Web.HttpContext.Current.User.Identity.Name, 1) + " ORDER BY WebOA_News.OrderNo,WebOA_News.SendTime Desc";
            }
            else if (months == 0)
            {
                // RuleRead "a,b" becomes ",a,b,", so user "b" matches '%,b,%' and the item is left
                // out.
                SQL += " AND " + Web.Lib.MyRule("WebOA_NewsKind.RuleRead", System.Web.HttpContext.Current.User.Identity.Name, 1) + " AND (',' + ISNULL(WebOA_News.RuleRead,'') + ',' NOT LIKE '%,' + @User + ',%') ORDER BY WebOA_News.OrderNo,WebOA_News.SendTime Desc";
            }
            else
            {
                // Example: with months = 3, an item is kept while its SendTime plus 3 months is
                // not earlier than now.
                SQL += " AND " + Web.Lib.MyRule("WebOA_NewsKind.RuleRead", System.Web.HttpContext.Current.User.Identity.Name, 1) + " AND (',' + ISNULL(WebOA_News.RuleRead,'') + ',' NOT LIKE '%,' + @User + ',%') AND (DATEADD(month," + months + ",WebOA_News.SendTime) >= getdate()) ORDER BY WebOA_News.OrderNo,WebOA_News.SendTime Desc";
            }

            string data = Web.Lib.ToJson(Lib.Query(SQL, Lib.Param("@User", System.Web.HttpContext.Current.User.Identity.Name)));
            return "{\"data\":" + data + ",\"error\":\"\"}";
        }
        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
        }

    }
}

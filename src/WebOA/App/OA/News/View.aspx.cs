/*
 * Shows one news item through FormView1 and exposes WebMethods for a mobile client to fetch it,
 * call Lib.MyView on it, or call Lib.MyRevert on it. Both the page and getData restrict rows with
 * the RuleRead fragment from Web.Lib.MyRule. Both turn the filled File0..File9 name and size
 * columns into a JSON attachment list that addresses File.ashx by id and slot number fid. Showing
 * an item in the page also calls Lib.MyView and asks the parent frame's tab panel to refresh two
 * tabs.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace WebOA.App.OA.News
{
    public partial class View : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void SqlDataSource1_Init(object sender, EventArgs e)
        {
            // The read rule is appended to the declared SelectCommand, so that command must end
            // inside a WHERE clause.
            this.SqlDataSource1.SelectCommand += " AND " + Web.Lib.MyRule("WebOA_NewsKind.RuleRead", User.Identity.Name, 1);
        }

        protected void FormView1_DataBound(object sender, EventArgs e)
        {
            // DataItem is null when no row passed the filter, and then nothing is marked or
            // registered.
            if (FormView1.DataItem != null)
            {
                string strFile = "";
                DataRowView row = (DataRowView)FormView1.DataItem;
                for (int i = 0; i <= 9; i++)
                {
                    if (!string.IsNullOrEmpty(row["File" + i + "Name"].ToString()))
                    {
                        // Only filled slots are listed, so names in slots 0 and 2 give two entries
                        // with fid 0 and fid 2. JavaScriptStringEncode escapes the name for the
                        // script literal.
                        strFile += (strFile.Length == 0 ? "" : ",") + "{\"id\":\"" + row["id"] + "\",\"fid\":" + i + ",\"fileName\":\"" + HttpUtility.JavaScriptStringEncode(row["File" + i + "Name"].ToString()) + "\",\"fileSize\":\"" + Web.Lib.MaxUnit(Convert.ToInt64(row["File" + i + "Size"])) + "\"}";
                    }
                }
                if (strFile.Length > 0)
                {
                    ClientScript.RegisterStartupScript(this.GetType(), "", "Files.innerHTML = '附件：';linkFile('Files','/App/OA/News/File.ashx',[" + strFile + "]);", true);
                }
                //设置已读
                Lib.MyView("WebOA_News", int.Parse(row["Id"].ToString()));
                ClientScript.RegisterClientScriptBlock(this.GetType(), "", "parent.tabpanel.refresh(\"tab_Main\");parent.tabpanel.refresh(\"tab_OaNews\");", true);
            }
        }

        #region 移动端接口

        [WebMethod]
        public static string getData(string id)
        {
            string table = "WebOA_News INNER JOIN WebOA_NewsKind ON WebOA_News.Kind = WebOA_NewsKind.Code";
            string field = "WebOA_News.Id, WebOA_News.Subject, WebOA_News.Body, WebOA_News.AddresserText,SendTime, RevertAmount, WebOA_News.File0Name, WebOA_News.File0Size,WebOA_News.File1Name,WebOA_News.File1Size,WebOA_News.File2Name,WebOA_News.File2Size,WebOA_News.File3Name,WebOA_News.File3Size,WebOA_News.File4Name,WebOA_News.File4Size,WebOA_News.File5Name,WebOA_News.File5Size,WebOA_News.File6Name,WebOA_News.File6Size,WebOA_News.File7Name,WebOA_News.File7Size,WebOA_News.File8Name,WebOA_News.File8Size,WebOA_News.File9Name,WebOA_News.File9Size";
            // The id is placed inside a quoted literal with its single quotes doubled.
            string where = "WebOA_News.Censor = 1 AND WebOA_News.Id = '" + (id ?? "").Replace("'", "''") + "' AND " + Web.Lib.MyRule("WebOA_NewsKind.RuleRead", System.Web.HttpContext.Current.User.Identity.Name, 1);
            DataRow row = Lib.GetFields(table, field, where);
            if (row == null)
            {
                return "{\"data\":\"\",\"error\":\"该信息不存在（数据可能过期了）！\"}";
            }

            string strFile = "";
            for (int i = 0; i <= 9; i++)
            {
                if (!string.IsNullOrEmpty(row["File" + i + "Name"].ToString()))
                {
                    strFile += (strFile == "" ? "" : ",") + "{\"fileUrl\": \"/app/oa/news/file.ashx?id=" + row["id"] + "&fid=" + i + "&down=1\", \"fileName\": \"" + Web.Lib.FmtJson(row["File" + i + "Name"].ToString()) + "\", \"fileSize\": \"" + Web.Lib.MaxUnit(Convert.ToInt64(row["File" + i + "Size"])) + "\"}";
                }
            }
            // Body is HTML-decoded before JSON escaping, so the client receives the text in
            // decoded form.
            string body = HttpContext.Current.Server.HtmlDecode(row["Body"].ToString());
            string foot = "发布人：" + row["AddresserText"].ToString() + "　日期：" + row["SendTime"].ToString();
            string data = "{\"title\":\"" + Web.Lib.FmtJson(row["Subject"].ToString()) + "\",\"body\":\"" + Web.Lib.FmtJson(body) + "\",\"revertAmount\":\"" + row["RevertAmount"].ToString() + "\",\"file\":[" + strFile + "],\"foot\":\"" + Web.Lib.FmtJson(foot) + "\"}";
            return "{\"data\":" + data + ",\"error\":\"\"}";
        }

        [WebMethod]
        public static string setData(string id)
        {
            //设置已读
            Lib.MyView("WebOA_News", int.Parse(id));
            return "{\"data\":\"true\",\"error\":\"\"}";
        }

        [WebMethod]
        public static string setRevert(string id)
        {
            // The same parsing rule applies: anything int.Parse rejects throws instead of
            // returning JSON.
            Lib.MyRevert("WebOA_News", int.Parse(id));
            return "{\"data\":\"true\",\"error\":\"\"}";
        }
        #endregion
    }
}

/*
 * Sends one attachment of a news item. id and fid must parse as integers, with fid from 0 to 9.
 * fid picks the column set File{fid}, File{fid}Name and File{fid}Type. The join to the item's kind
 * lets Lib.MyRule keep only items whose kind's RuleRead list names the user, the user's department
 * or one of their roles, or is empty. Bad input or no matching row gives 404.
 */
using System;
using System.Data;
using System.Web;

namespace WebOA.App.OA.News
{
    /// <summary>
    /// Attachment fid (0-9) of news item id: WebOA_News.FileN, sent as FileNType under FileNName;
    /// down=1 sends it as a download. Only items the user may read (RuleRead of their kind).
    /// </summary>
    public class File : IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            int id, fid;
            DataTable file = null;
            // fid goes into the column names as text, so it is held to 0..9 first; fid=3 reads
            // File3, File3Name and File3Type.
            if (int.TryParse(context.Request.QueryString["id"], out id) && int.TryParse(context.Request.QueryString["fid"], out fid) && fid >= 0 && fid <= 9)
            {
                file = Lib.Query("SELECT WebOA_News.File" + fid + " AS Data, WebOA_News.File" + fid + "Name AS Name, WebOA_News.File" + fid + "Type AS Type FROM WebOA_News INNER JOIN WebOA_NewsKind ON WebOA_News.Kind = WebOA_NewsKind.Code WHERE WebOA_News.Id = @Id AND WebOA_News.File" + fid + " IS NOT NULL AND "
                    + Lib.MyRule("WebOA_NewsKind.RuleRead", context.User.Identity.Name, 1), Lib.Param("@Id", id));
            }
            if (file == null || file.Rows.Count == 0)
            {
                context.Response.StatusCode = 404;
                return;
            }
            DataRow row = file.Rows[0];
            // An empty stored type falls back to a generic binary type.
            context.Response.ContentType = row["Type"].ToString() == "" ? "application/octet-stream" : row["Type"].ToString();
            // down=1 makes the browser download the file; any other value shows it inline. The
            // stored name is URL-path encoded into the header.
            context.Response.AddHeader("Content-Disposition", (context.Request.QueryString["down"] == "1" ? "attachment" : "inline") + "; filename=" + HttpUtility.UrlPathEncode(row["Name"].ToString()));
            context.Response.BinaryWrite((byte[])row["Data"]);
        }

        public bool IsReusable
        {
            get { return true; }
        }
    }
}

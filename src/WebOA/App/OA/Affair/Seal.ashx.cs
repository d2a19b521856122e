/*
 * Sends the stored seal image of the step whose code is given in the query string, with the stored
 * content type; a missing code, an unknown step or a NULL image gives 404.
 */
using System;
using System.Data;
using System.Web;

namespace WebOA.App.OA.Affair
{
    /// <summary>Seal image of a workflow step: WebOA_AffairKind.Image of ?code=, sent as its ImageType.</summary>
    public class Seal : IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            DataTable seal = Lib.Query("SELECT Image, ImageType FROM WebOA_AffairKind WHERE Code = @Code AND Image IS NOT NULL",
                Lib.Param("@Code", context.Request.QueryString["code"] ?? ""));
            if (seal.Rows.Count == 0)
            {
                context.Response.StatusCode = 404;
                return;
            }
            context.Response.ContentType = seal.Rows[0]["ImageType"].ToString();
            context.Response.BinaryWrite((byte[])seal.Rows[0]["Image"]);
        }

        public bool IsReusable
        {
            // Keeps no state between requests, so one instance can serve them all.
            get { return true; }
        }
    }
}

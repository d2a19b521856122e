/*
 * Page methods for reading one affair and counting its prints. getData returns the affair only if
 * the user is named as a clerk in its Comment JSON or matches the Recipients or ruleManage rule.
 * It adds the attachment list and the kind's RuleModifyText, and calls Web.Lib.MyView for
 * recipients. setPrint increments RevertAmount, which getData reports plus one as the next print
 * number. Each helper call opens its own connection.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI.WebControls;

using Web;

namespace WebOA.App.OA.Affair
{
    public class View : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }


        [System.Web.Services.WebMethod]
        public static string getData(string id)
        {
            string sqlTable = "WebOA_Affair";
            // RevertAmount + 1 is the number of the print about to be made, so a row printed twice
            // reports 第3次打印.
            string sqlField = "Id, OrderNo, Kind, Team, Title, Subject, Body, Memo, Comment, AddresserText, SendTime, Recipients, RevertAmount + 1 AS revertAmount, File0Name, File0Size,File1Name,File1Size,File2Name,File2Size,File3Name,File3Size,File4Name,File4Size,File5Name,File5Size,File6Name,File6Size,File7Name,File7Size,File8Name,File8Size,File9Name,File9Size";
            // The Comment test looks for the literal "clerk":"<user>" pair written by
            // Post.setData, so anyone who handled a step can open the affair.
            string sqlWhere = "Id = @Id AND (Comment LIKE '%\"clerk\":\"' + @Clerk + '\"%' OR " + Web.Lib.MyRule("Recipients", HttpContext.Current.User.Identity.Name, 0) + " OR " + Web.Lib.MyRule("ruleManage", HttpContext.Current.User.Identity.Name, 0) + ")";
            DataRow Fields = QueryRow("SELECT " + sqlField + " FROM " + sqlTable + " WHERE " + sqlWhere, Param("@Id", id), Param("@Clerk", HttpContext.Current.User.Identity.Name));
            if (Fields != null)
            {
                string file = "";
                for (int i = 0; i <= 9; i++)
                {
                    if (!string.IsNullOrEmpty(Fields["File" + i + "Name"].ToString()))
                    {
                        file +=
                            (file == "" ? "" : ",") +
                            "{" +
                                "\"id\":\"" + Fields["id"] + "\"" +
                                ",\"fid\":" + i + "" +
                                ",\"fileName\":\"" + Web.Lib.FmtJson(Fields["File" + i + "Name"].ToString()) + "\"" +
                                ",\"fileSize\":\"" + Web.Lib.MaxUnit(Convert.ToInt64(Fields["File" + i + "Size"])) + "\"" +
                            "}";
                    }
                }
                // A kind that no longer exists gives an empty aide instead of an error.
                DataRow kindRow = QueryRow("SELECT RuleModifyText FROM WebOA_AffairKind WHERE Code = @Code", Param("@Code", Fields["Kind"].ToString()));
                string RuleModifyText = kindRow == null ? "" : Convert.ToString(kindRow[0]);
                // Memo and comment pass through Web.Lib.SpclJson and are inserted unquoted, with
                // comment placed inside brackets because the column holds comma-joined JSON
                // objects.
                string json =
                    "{" +
                        "\"id\":\"" + Fields["Id"].ToString() + "\"" +
                        ",\"orderNo\":\"" + Fields["OrderNo"].ToString() + "\"" +
                        ",\"title\":\"" + Web.Lib.FmtJson(Fields["Title"].ToString()) + "\"" +
                        ",\"team\":\"" + Fields["Team"].ToString() + "\"" +
                        ",\"subject\":\"" + Web.Lib.FmtJson(Fields["Subject"].ToString()) + "\"" +
                        ",\"body\":\"" + Web.Lib.FmtJson(Fields["Body"].ToString()) + "\"" +
                        ",\"memo\":" + Web.Lib.SpclJson(Fields["Memo"].ToString()) + "" +
                        ",\"comment\":[" + Web.Lib.SpclJson(Fields["Comment"].ToString()) + "]" +
                        ",\"file\":[" + file + "]" +
                        ",\"addresserText\":\"" + Fields["addresserText"].ToString() + "\"" +
                        ",\"sendTime\":\"" + Fields["sendTime"].ToString() + "\"" +
                        ",\"print\":\"" + System.DateTime.Now.ToString("f") + " 第" + Fields["revertAmount"].ToString() + "次打印\"" +
                        ",\"aide\":\"" + RuleModifyText + "\"" +
                    "}";

                // Only recipients reach Web.Lib.MyView; clerks and managers who pass the filter
                // above can read the affair without it.
                if (Web.Lib.InRule(Fields["Recipients"].ToString(), HttpContext.Current.User.Identity.Name, 0))
                { Web.Lib.MyView("WebOA_Affair", Int32.Parse(id)); }

                return "{\"data\":" + json + ",\"error\":\"\"}";
            }
            else { return "{\"data\":\"\",\"error\":\"该信息不存在（数据可能过期了）！\"}"; }
        }

        [System.Web.Services.WebMethod]
        public static string setPrint(string id)
        {
            // The increment happens inside one UPDATE, so concurrent prints are each counted. The
            // affected-row count is ignored, so a missing id gets the same reply.
            Execute("UPDATE WebOA_Affair SET RevertAmount = RevertAmount + 1 WHERE Id = @Id", Param("@Id", id));
            return "{\"data\":\"true\",\"error\":\"\"}";
        }

        private static SqlParameter Param(string name, string value)
        {
            // A null value is bound as an empty string so SqlClient still sends the parameter.
            return new SqlParameter(name, value ?? "");
        }

        private static DataRow QueryRow(string sql, params SqlParameter[] parameters)
        {
            using (SqlConnection connection = new SqlConnection(Lib.ConnWebOA))
            using (SqlCommand command = new SqlCommand(sql, connection))
            using (SqlDataAdapter adapter = new SqlDataAdapter(command))
            {
                command.Parameters.AddRange(parameters);
                DataTable table = new DataTable();
                adapter.Fill(table);
                // Returns the first row, or null when nothing matched, which getData reports as
                // the not-found error.
                return table.Rows.Count > 0 ? table.Rows[0] : null;
            }
        }

        private static int Execute(string sql, params SqlParameter[] parameters)
        {
            using (SqlConnection connection = new SqlConnection(Lib.ConnWebOA))
            using (SqlCommand command = new SqlCommand(sql, connection))
            {
                command.Parameters.AddRange(parameters);
                connection.Open();
                return command.ExecuteNonQuery();
            }
        }
   
    }
}

/*
 * Serves the handling page for one affair through static page methods that return JSON strings
 * with data and error fields. getData loads an affair with its attachment list and stores a
 * time-based token in Session. setData accepts one submission carrying that token: it appends the
 * handler's step to the Comment history, resets read state and can send a reminder through Remind.
 * getFlow, getNode, getNodes, getClerk and getRemind read WebOA_AffairKind to describe the step,
 * its next nodes and who handles them. setAttach copies attachments from another affair into this
 * one, and delFile clears one slot.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
using System.IO;

namespace WebOA.App.OA.Affair
{
    public partial class Work : Page
    {
        protected void Page_Load(object sender, EventArgs e) { }

        /// <summary>
        /// Builds one reminder text and hands it to Web.Lib_wx.messageStock, together with the
        /// lists Web.Lib.GetUsers returns under the keys uers, names and phones. The boolean result
        /// comes from that call.
        /// </summary>
        public static bool Remind(string subject, string addresserText, string recipients, string result, string nodeText, string nextNodeText, string clerkText) {
            Dictionary<string, string> users = Web.Lib.GetUsers(recipients);
            string message = String.Format("{0}【{1}】——{2}：{3}{4} → {5}", subject, addresserText, nodeText, clerkText, result, nextNodeText);
            // Any result other than the literal 同意 switches to the reverse-arrow form, which puts
            // nextNodeText ahead of nodeText.
            if (result != "同意") {
                message = String.Format("{0}【{1}】——{2} ← {3}：{4}{5}", subject, addresserText, nextNodeText, nodeText, clerkText, result);
            }
            return Web.Lib_wx.messageStock(users["uers"], users["names"], users["phones"], message, "网络办公->事务办理");
        }

        [System.Web.Services.WebMethod]
        public static string getFlow(string code) {
            DataRow row = Lib.GetFields("WebOA_AffairKind", "Url,Target,Priority,RuleRead,RuleModify,RuleModifyText,Memo,Comment,Script,Image,ImageType", "Code = '" + (code ?? "").Replace("'", "''") + "'");
            string sealData = "";
            // A seal is sent only when ImageType is set, as a data URI of that MIME type with the
            // Image bytes in Base64; otherwise seal is an empty string.
            if (row["ImageType"].ToString() != "") {
                sealData = "data:" + row["ImageType"].ToString() + ";base64," + Convert.ToBase64String((byte[])(row["Image"]));
            }
            // Only Comment and Script pass through Web.Lib.FmtJson; the other columns are written
            // into the JSON as stored.
            string json = "{\"priority\":\"" + row["Priority"].ToString() + "\",\"url\":\"" + row["Url"].ToString() + "\",\"target\":\"" + row["Target"].ToString() + "\",\"ruleRead\":\"" + row["RuleRead"].ToString() + "\",\"ruleModify\":\"" + row["RuleModify"].ToString() + "\",\"ruleModifyText\":\"" + row["RuleModifyText"].ToString() +
                "\",\"comment\":\"" + Web.Lib.FmtJson(row["Comment"].ToString()) + "\",\"script\":\"" + Web.Lib.FmtJson(row["Script"].ToString()) + "\",\"seal\":\"" + sealData + "\"}";
            return "{\"data\":" + json + ",\"error\":\"\"}";
        }

        [System.Web.Services.WebMethod]
        public static string getNode(string node, string nextNode) {
            string json = "";
            // An empty nextNode defers to Lib.NextNode for the node's successors. A null one takes
            // the else branch, where CodeList turns it into a single empty code.
            if (nextNode == "") {
                json = Lib.NextNode("WebOA_AffairKind", node);
            } else {
                json = Web.Lib.ToJson(Lib.GetTable("WebOA_AffairKind", "Code,Name", "Code in (" + CodeList(nextNode) + ") AND Censor = 1 ORDER BY OrderNo,Code"));
            }
            return "{\"data\":" + json + ",\"error\":\"\"}";
        }

        /// <summary>
        /// Turns a comma list into quoted SQL literals. Each item is trimmed of spaces, then of its
        /// own single quotes, then its inner quotes are doubled: "A1, 'B2'" gives 'A1','B2', and an
        /// empty input gives ''.
        /// </summary>
        private static string CodeList(string codes) {
            StringBuilder list = new StringBuilder();
            foreach (string item in (codes ?? "").Split(',')) {
                string code = item.Trim().Trim('\'');
                list.Append((list.Length == 0 ? "" : ",") + "'" + code.Replace("'", "''") + "'");
            }
            return list.ToString();
        }

        [System.Web.Services.WebMethod]
        public static string getNodes(string node) {
            string json = Web.Lib.ToJson(Lib.GetTable("WebOA_AffairKind", "Name, RuleWriteText", "Code LIKE '" + node.Substring(0, 4).Replace("'", "''") + "%' AND OrderNo >= (SELECT OrderNo FROM WebOA_AffairKind WHERE Code = '" + node.Replace("'", "''") + "') AND Censor = 1 ORDER BY OrderNo,Code"));
            return "{\"data\":" + json + ",\"error\":\"\"}";
        }

        [System.Web.Services.WebMethod]
        public static string getClerk(string nextNode, string addresser) {
            DataRow kindRow = Lib.GetFields("WebOA_AffairKind", "RuleWrite,RuleWriteText,Total", "Code = '" + (nextNode ?? "").Replace("'", "''") + "'");
            string json;
            string nextClerk = kindRow["RuleWrite"].ToString();
            string nextClerkText = kindRow["RuleWriteText"].ToString();
            string total = kindRow["Total"].ToString(); 
            // RuleWrite values 1 and 2 go to Web.Lib.GetDirector as an int, with the addresser's
            // Kind from system_UserDetail. The first two entries it returns replace the stored
            // clerk and clerk text; any other value is returned as stored.
            if (nextClerk == "1" || nextClerk == "2") {
                string userKind = Web.Lib.GetField("system_UserDetail", "Kind", "UserName = '" + (addresser ?? "").Replace("'", "''") + "'");
                string[] directorData = Web.Lib.GetDirector(addresser, userKind, int.Parse(nextClerk));
                nextClerk = directorData[0];
                nextClerkText = directorData[1];
            }
            // remind carries the kind's Total column, the same value getRemind returns on its own.
            json = "{\"clerk\":\"" + nextClerk + "\",\"clerkText\":\"" + nextClerkText + "\",\"remind\":\"" + total + "\"}";
            return "{\"data\":" + json + ",\"error\":\"\"}";
        }

        [System.Web.Services.WebMethod]
        public static string getRemind(string nextNode) {
            string json = "{\"remind\":\"" + Lib.GetField("WebOA_AffairKind", "Total", "Code = '" + (nextNode ?? "").Replace("'", "''") + "'") + "\"}";
            return "{\"data\":" + json + ",\"error\":\"\"}";
        }

        [System.Web.Services.WebMethod]
        public static string getUser(string name) {
            // Maps a display name to its UserName by matching TrueName and returns it as the data
            // string.
            return "{\"data\":\"" + Web.Lib.GetField("system_UserDetail", "UserName", "TrueName = '" + (name ?? "").Replace("'", "''") + "'") + "\",\"error\":\"\"}";
        }

        [System.Web.Services.WebMethod]
        public static string getData(string id) {
            string sqlTable = "WebOA_Affair";
            string sqlField = "Id,Kind,Team,Title,Subject,Url,Body,Memo,Comment,AddresserText, Recipients, SendTime, File0Name, File0Size,File0Node,File1Name,File1Size,File1Node,File2Name,File2Size,File2Node,File3Name,File3Size,File3Node,File4Name,File4Size,File4Node,File5Name,File5Size,File5Node,File6Name,File6Size,File6Node,File7Name,File7Size,File7Node,File8Name,File8Size,File8Node,File9Name,File9Size,File9Node";
            // The MyRule condition on Recipients is part of the WHERE clause, so an affair it
            // excludes produces the not-found error below.
            string sqlWhere = "Id = '" + (id ?? "").Replace("'", "''") + "' AND " + Web.Lib.MyRule("Recipients", HttpContext.Current.User.Identity.Name, 0);
            DataRow row = Lib.GetFields(sqlTable, sqlField, sqlWhere);
            if (row != null) {
                string fileRow = "";
                // Attachments sit in ten fixed column groups, File0 to File9. Only slots with a
                // name are listed, each with its slot number as fid and a size formatted by
                // Web.Lib.MaxUnit.
                for (int i = 0; i <= 9; i++) {
                    if (!String.IsNullOrEmpty(row["File" + i + "Name"].ToString())) {
                        fileRow += (fileRow == "" ? "" : ",") + "{\"id\":\"" + row["id"] + "\",\"fid\":" + i + ",\"fileName\":\"" + Web.Lib.FmtJson(row["File" + i + "Name"].ToString()) + "\",\"fileSize\":\"" + Web.Lib.MaxUnit(Convert.ToInt64(row["File" + i + "Size"])) + "\",\"fileNode\":\"" + row["File" + i + "Node"].ToString() + "\"}";
                    }
                }
                // The token is the current time formatted as HHmmssffff. setData accepts a
                // submission only when it sends this value back, and each load issues a new one.
                HttpContext.Current.Session["affairWorkVerify"] = DateTime.Now.ToString("HHmmssffff");
                // Comment is wrapped in brackets because setData stores it as comma-joined
                // objects. row["sendTime"] and row["id"] resolve because DataRow column lookup
                // ignores case.
                string json = "{\"id\":\"" + row["Id"].ToString() + "\",\"kind\":\"" + row["Kind"].ToString() + "\",\"team\":\"" + row["Team"].ToString() + "\",\"title\":\"" + Web.Lib.FmtJson(row["Title"].ToString()) + "\",\"subject\":\"" + Web.Lib.FmtJson(row["Subject"].ToString()) + "\",\"url\":\"" + Web.Lib.FmtJson(row["Url"].ToString()) + "\",\"body\":\"" + Web.Lib.FmtJson(row["Body"].ToString()) + "\",\"memo\":" + Web.Lib.SpclJson(row["Memo"].ToString()) + ",\"comment\":[" + Web.Lib.SpclJson(row["Comment"].ToString()) + "],\"file\":[" + fileRow + "],\"addresserText\":\"" + row["AddresserText"].ToString() +
                    "\",\"sendTime\":\"" + row["sendTime"] + "\"}";
                // Lib.MyView runs only when Web.Lib.InRule finds the user in Recipients;
                // Int32.Parse needs id to be an integer string.
                if (Web.Lib.InRule(row["Recipients"].ToString(), HttpContext.Current.User.Identity.Name, 0))
                    Lib.MyView(sqlTable, Int32.Parse(id));
                return "{\"data\":" + json + ",\"error\":\"\",\"verify\":\"" + HttpContext.Current.Session["affairWorkVerify"] + "\"}";
            } else {
                // On the not-found path, verify still carries whatever token Session holds, or
                // nothing if it holds none.
                return "{\"data\":\"\",\"error\":\"该信息不存在（数据可能过期了）！\",\"verify\":\"" + HttpContext.Current.Session["affairWorkVerify"] + "\"}";
            }
        }

        [System.Web.Services.WebMethod]
        public static string setData(string id, string index, string node, string nodeText, string team, string title, string subject, string url, string memo, string result, string opinion, string recipients, string recipientsText, string addresserText, bool remind, string verify) {
            string data = "", error = "";
            // The check fails when no token is held or the value differs. That includes a second
            // submit after a success, because success clears the token.
            if (HttpContext.Current.Session["affairWorkVerify"] != null && verify == HttpContext.Current.Session["affairWorkVerify"].ToString()) {
                Dictionary<string, string> user = (Dictionary<string, string>)HttpContext.Current.Session["userData"];
                // Builds one history entry. The clerk and clerk text come from the Session
                // userData keys user and name; each text field is JSON-escaped and then has its
                // quotes doubled for the SQL literal.
                string itemRow = "{\"index\":" + int.Parse(index) + ",\"node\":\"" + Web.Lib.FmtJson(node).Replace("'", "''") + "\",\"nodeText\":\"" + Web.Lib.FmtJson(nodeText).Replace("'", "''") + "\",\"clerk\":\"" + user["user"] + "\",\"clerkText\":\"" + user["name"] + "\",\"date\":\"" + DateTime.Now.ToString("yyyy-MM-dd HH:mm") + "\",\"result\":\"" + Web.Lib.FmtJson(result).Replace("'", "''") + "\",\"opinion\":\"" + Web.Lib.FmtJson(opinion).Replace("'", "''") + "\"}";
                // The CASE adds the entry after a comma, or alone when Comment is null, keeping
                // the list that getData wraps in brackets. It resets RuleRead, RuleReadText and
                // ViewAmount and sets Censor to 1, and it only touches a row the MyRule condition
                // admits.
                if (Lib.SetField("WebOA_Affair", "team = '" + (team ?? "").Replace("'", "''") + "', title = '" + (title ?? "").Replace("'", "''") + "', subject = '" + (subject ?? "").Replace("'", "''") + "', url = '" + (url ?? "").Replace("'", "''") + "', memo = '" + (memo ?? "").Replace("'", "''") + "', comment = (CASE WHEN comment IS NULL THEN '' ELSE comment + ',' END) + '" + itemRow + "', recipients = '" + (recipients ?? "").Replace("'", "''")  +
                    "', recipientsText = '" + (recipientsText ?? "").Replace("'", "''") + "', RevertTime = getdate(), RuleRead = NULL, RuleReadText = NULL, ViewAmount = 0, Censor = 1", "id = '" + (id ?? "").Replace("'", "''") + "' AND " + Web.Lib.MyRule("Recipients", HttpContext.Current.User.Identity.Name, 0))) {
                    data = "数据保存成功！";
                    // Clearing the token makes a repeated post with the same verify fail; a failed
                    // save keeps the token so the user can retry.
                    HttpContext.Current.Session["affairWorkVerify"] = "";
                    if (remind) {
                        // title is passed in Remind's nextNodeText position.
                        Remind(subject, addresserText, recipients, result, nodeText, title, user["name"]);
                    }
                } else {
                    error = "数据保存失败（数据可能过期了）！";
                }
            } else {
                error = "请不要重复提交（刷新）！";
            }
            return "{\"data\":\"" + data + "\",\"error\":\"" + error + "\"}";
        }

        [System.Web.Services.WebMethod]
        public static string setAttach(string id, string srcId, string srcFid, string node) {
            StringBuilder data = new StringBuilder();
            StringBuilder fields = new StringBuilder();
            StringBuilder values = new StringBuilder();
            // Each fid is parsed and printed again, so ' 3' becomes '3'. A non-integer entry
            // throws FormatException before any database work.
            string[] fids = srcFid.Split(',').Select(f => int.Parse(f.Trim()).ToString()).ToArray();
            foreach (string fid in fids) {
                fields.Append((fields.Length == 0 ? "" : ",") + "File" + fid + ",File" + fid + "Name,File" + fid + "Type,File" + fid + "Size");
            }
            // The source must be an affair the current user sent, matched through the @Addresser
            // parameter. Only the chosen slots' blob, name, type and size columns are read.
            DataRow srcRow = Lib.GetFields("WebOA_Affair", fields.ToString(), "Id = " + int.Parse(srcId) + " AND Addresser = @Addresser", Lib.Param("@Addresser", HttpContext.Current.User.Identity.Name));
            if (srcRow == null) return "{\"data\":[], \"error\":\"该信息不存在（数据可能过期了）！\"}";
            SqlConnection conn = new SqlConnection(Lib.ConnWebOA);
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = conn;
            // Allows the copy command up to 600 seconds.
            cmd.CommandTimeout = 600;
            string safeNode = (node ?? "").Replace("'", "''");
            try {
                if (conn.State != ConnectionState.Open) conn.Open();
                // An id that is empty or the text null means there is no target row yet. The files
                // go into a new row owned by the current user, packed into slots from 0 upward.
                if (id == "" || id == "null") {
                    fields.Clear();
                    int slot = 0;
                    foreach (string fid in fids) {
                        cmd.Parameters.Add("@File" + slot, SqlDbType.Image);
                        cmd.Parameters["@File" + slot].Value = srcRow["File" + fid];
                        fields.Append((fields.Length == 0 ? "Addresser," : ",") + "File" + slot + ",File" + slot + "Name,File" + slot + "Type,File" + slot + "Size,File" + slot + "Node");
                        values.Append((values.Length == 0 ? "'" + HttpContext.Current.User.Identity.Name.Replace("'", "''") + "'," : ",") + "@File" + slot + ",'" + srcRow["File" + fid + "Name"].ToString().Replace("'", "''") + "','" + srcRow["File" + fid + "Type"].ToString().Replace("'", "''") + "'," + srcRow["File" + fid + "Size"] + ",'" + safeNode + "'");
                        data.Append((data.Length == 0 ? "" : ",") + "{\"id\":\"{id}\",\"fid\":\"" + slot + "\",\"fileName\":\"" + Web.Lib.FmtJson(srcRow["File" + fid + "Name"].ToString()) + "\",\"fileSize\":\"" + Web.Lib.MaxUnit(Convert.ToInt64(srcRow["File" + fid + "Size"])) + "\",\"fileNode\":\"" + node + "\"}");
                        slot++;
                        // Stops after ten files, since a row only has slots 0 to 9.
                        if (slot == 10) break;
                    }
                    cmd.CommandText = "INSERT INTO WebOA_Affair (" + fields + ") VALUES(" + values + "); SELECT SCOPE_IDENTITY()";
                    // SCOPE_IDENTITY returns the new row's id, which then replaces the {id}
                    // placeholder in every entry.
                    id = cmd.ExecuteScalar().ToString();
                    data.Replace("{id}", id);
                } else {
                    id = int.Parse(id).ToString();
                    // Reads only the target's name columns, and only when the MyRule condition
                    // admits the row.
                    DataRow oldRow = Lib.GetFields("WebOA_Affair", "File0Name,File1Name,File2Name,File3Name,File4Name,File5Name,File6Name,File7Name,File8Name,File9Name", "id = " + id + " AND " + Web.Lib.MyRule("Recipients", HttpContext.Current.User.Identity.Name, 0));
                    if (oldRow == null) return "{\"data\":[], \"error\":\"该信息不存在（数据可能过期了）！\"}";
                    fields.Clear();
                    int nextSlot = 0;
                    foreach (string fid in fids) {
                        // Each file takes the first empty slot at or after nextSlot, so no two
                        // files share a slot, and a file that finds no free slot is skipped. With
                        // slots 0 and 2 free and three files, the files take 0 and 2 and the third
                        // is dropped.
                        for (int slot = nextSlot; slot <= 9; slot++) {
                            if (String.IsNullOrEmpty(oldRow["File" + slot + "Name"].ToString())) {
                                cmd.Parameters.Add("@File" + slot, SqlDbType.Image);
                                cmd.Parameters["@File" + slot].Value = srcRow["File" + fid];
                                fields.Append((fields.Length == 0 ? "" : ",") + "File" + slot + " = @File" + slot + ",File" + slot + "Name = '" + srcRow["File" + fid + "Name"].ToString().Replace("'", "''") + "',File" + slot + "Type = '" + srcRow["File" + fid + "Type"].ToString().Replace("'", "''") + "', File" + slot + "Size = " + srcRow["File" + fid + "Size"] + ", File" + slot + "Node = '" + safeNode + "'");
                                data.Append((data.Length == 0 ? "" : ",") + "{\"id\":\"" + id + "\",\"fid\":\"" + slot + "\",\"fileName\":\"" + Web.Lib.FmtJson(srcRow["File" + fid + "Name"].ToString()) + "\",\"fileSize\":\"" + Web.Lib.MaxUnit(Convert.ToInt64(srcRow["File" + fid + "Size"])) + "\",\"fileNode\":\"" + node + "\"}");
                                nextSlot = slot + 1;
                                break;
                            }
                        }
                    }
                    // With no free slot, no UPDATE runs and data stays empty, which triggers the
                    // error below.
                    if (fields.Length > 0) {
                        cmd.CommandText = "UPDATE WebOA_Affair SET " + fields + " WHERE id = " + id;
                        cmd.ExecuteScalar();
                    }
                }
                string error = "";
                // An empty data list is reported as the ten-attachment limit.
                if (data.Length == 0) error = "附件上传失败：最多只能上传10个附件！";
                return "{\"data\":[" + data + "], \"error\":\"" + error + "\"}";
            } catch (Exception) {
                throw;
            } finally {
                cmd.Dispose();
                conn.Close();
                conn.Dispose();
            }
        }

        [System.Web.Services.WebMethod]
        public static bool delFile(string id, string fid) {
            int idValue, fidValue;
            if (!int.TryParse(id, out idValue) || !int.TryParse(fid, out fidValue)) return false;
            // Clears the slot's blob, name and type and sets its size to 0, under the MyRule
            // condition. The result is whatever Lib.SetField returns.
            return Lib.SetField("WebOA_Affair", "File" + fid + " = NULL, File" + fid + "Name = NULL, File" + fid + "Type = NULL, File" + fid + "Size = 0", "Id = " + id + " AND " + Web.Lib.MyRule("Recipients", HttpContext.Current.User.Identity.Name, 0));
        }
    }
}

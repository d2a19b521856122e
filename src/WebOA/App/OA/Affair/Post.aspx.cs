/*
 * Page methods for composing and submitting an affair. The client reads the kinds the user may
 * write, a kind's settings and seal, the next nodes, and the clerk and reminder setting for a
 * node. It then loads pending attachments with getData and submits with setData. getData stores a
 * time-based token in the affairPostVerify session key and returns it; setData saves only when
 * that token comes back unchanged, and it clears the token on success. Attachments occupy ten
 * fixed column groups File0 to File9 on WebOA_Affair: setAttach copies them between the user's
 * rows and delFile clears one slot.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.IO;
using System.Data;
using System.Web.UI.WebControls;

using Web;
using System.Data.SqlClient;

namespace WebOA.App.OA.Affair
{
    public class Post : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;

        //------------------------------
        //微信信息提醒
        //------------------------------
        public static bool Remind(string subject, string addresserText, string Recipients, string nodeText, string nextNodeText)
        {
            // The dictionary from Web.Lib.GetUsers is read by the keys uers, names and phones; a
            // missing key throws KeyNotFoundException.
            Dictionary<string, string> users = Web.Lib.GetUsers(Recipients);
            // For subject S, sender A, node N and next node X the text reads S【A】——N：A提交 → X, so
            // the sender's name appears twice.
            string message = string.Format("{0}【{1}】——{2}：{3}提交 → {4}", subject, addresserText, nodeText, addresserText, nextNodeText);
            return Web.Lib_wx.messageStock(users["uers"], users["names"], users["phones"], message, "网络办公→事务办理");
        }
        //------------------------------
        //获取事务种类
        //------------------------------
        [System.Web.Services.WebMethod]
        public static string getKind()
        {
            // Lib.MyCode gets the RuleWrite column and the current user. Its result goes through
            // Lib.ToJson into the {data, error} envelope used by every page method here except
            // delFile.
            string kind = Lib.ToJson(Lib.MyCode("WebOA_AffairKind", "RuleWrite", HttpContext.Current.User.Identity.Name, 0));
            return "{\"data\":" + kind + ",\"error\":\"\"}";
        }
        [System.Web.Services.WebMethod]
        public static string getFlow(string code)
        {
            // An unknown code yields a null row, and the field reads below then throw, so callers
            // must pass an existing kind code.
            DataRow Fields = QueryRow("SELECT Target,Total,Priority,RuleList,RuleModify,RuleManage,RuleManageText,Comment,Memo,tplReport,Script,Image,ImageType FROM WebOA_AffairKind WHERE Code = @Code", Param("@Code", code));
            string seal = "";
            // The seal is sent as a data URI only when ImageType is set; ImageType image/png
            // becomes data:image/png;base64,<bytes>. A set ImageType with a NULL Image fails the
            // byte[] cast with InvalidCastException.
            if (Fields["ImageType"].ToString() != "")
            {
                seal = "data:" + Fields["ImageType"].ToString() + ";base64," + Convert.ToBase64String((byte[])Fields["Image"]);
            }
            // Only memo, tplReport, script and comment pass through Web.Lib.FmtJson.
            // Fields["memo"] finds the Memo column because DataRow column lookup falls back to a
            // case-insensitive match.
            string flow = "{\"target\":\"" + Fields["Target"].ToString() + "\",\"priority\":\"" + Fields["Priority"].ToString()
                + "\",\"ruleList\":\"" + Fields["RuleList"].ToString()
                + "\",\"ruleModify\":\"" + Fields["RuleModify"].ToString()
                + "\",\"ruleManage\":\"" + Fields["RuleManage"].ToString()
                + "\",\"ruleManageText\":\"" + Fields["RuleManageText"].ToString()
                + "\",\"memo\":\"" + Web.Lib.FmtJson(Fields["memo"].ToString())
                + "\",\"tplReport\":\"" + Web.Lib.FmtJson(Fields["tplReport"].ToString())
                + "\",\"script\":\"" + Web.Lib.FmtJson(Fields["Script"].ToString())
                + "\",\"comment\":\"" + Web.Lib.FmtJson(Fields["Comment"].ToString())
                + "\",\"seal\":\"" + seal
                + "\"}";
            return "{\"data\":" + flow + ",\"error\":\"\"}";
        }
        [System.Web.Services.WebMethod]
        public static string getNode(string node, string nextNode)
        {
            string kind = "";
            // An empty nextNode defers to Lib.NextNode; otherwise nextNode is read as a
            // comma-separated list of kind codes.
            if (nextNode == "")
                kind = Lib.NextNode("WebOA_AffairKind", node);
            else
            {
                // Each code gets its own parameter, so the IN list stays parameterized. For
                // nextNode "'A', 'B'", spaces and single quotes are trimmed to give A and B, bound
                // as @Code0 and @Code1 in IN (@Code0,@Code1).
                string[] codes = nextNode.Split(new char[] { ',' });
                string[] names = new string[codes.Length];
                SqlParameter[] parameters = new SqlParameter[codes.Length];
                for (int i = 0; i < codes.Length; i++)
                {
                    names[i] = "@Code" + i;
                    parameters[i] = Param(names[i], codes[i].Trim().Trim('\''));
                }
                // Only kinds with Censor = 1 are returned, ordered by OrderNo then Code. Codes
                // that match no such kind are silently left out.
                kind = Lib.ToJson(Query("SELECT Code,Name FROM WebOA_AffairKind WHERE Code in (" + string.Join(",", names) + ") AND Censor = 1 ORDER BY OrderNo,Code", parameters));
            }

            return "{\"data\":" + kind + ",\"error\":\"\"}";
        }
        [System.Web.Services.WebMethod]
        public static string getClerk(string nextNode)
        {
            // The session dictionary supplies the user, name and kind keys read below.
            Dictionary<string, string> userData = (Dictionary<string, string>)HttpContext.Current.Session["userData"];

            DataRow Fields = QueryRow("SELECT RuleWrite,RuleWriteText,Total FROM WebOA_AffairKind WHERE Code = @Code", Param("@Code", nextNode));
            // RuleWrite selects the clerk. 0 takes the current user, and 1 or 2 is passed as a
            // level to Web.Lib.GetDirector, whose items 0 and 1 become clerk and clerkText. Any
            // other value is returned as stored, together with RuleWriteText.
            string clerk = Fields["RuleWrite"].ToString();
            string clerkText = Fields["RuleWriteText"].ToString();
            // The kind's Total column is returned to the client as the remind value.
            string remind = Fields["Total"].ToString();

            if (clerk == "0")
            {   //所属信息直接传到办理人
                clerk = userData["user"];
                clerkText = userData["name"];
            }
            else
            {
                if (clerk == "1" || clerk == "2")
                {   //1到中心、2到所室
                    string[] Boss = Web.Lib.GetDirector(userData["user"], userData["kind"], Convert.ToInt16(clerk));
                    clerk = Boss[0];
                    clerkText = Boss[1];
                }
            }

            string json = "{\"clerk\":\"" + clerk + "\",\"clerkText\":\"" + clerkText + "\",\"remind\":\"" + remind + "\"}";
            return "{\"data\":" + json + ",\"error\":\"\"}";
        }
        [System.Web.Services.WebMethod]
        public static string getRemind(string nextNode)
        {
            DataRow remindRow = QueryRow("SELECT Total FROM WebOA_AffairKind WHERE Code = @Code", Param("@Code", nextNode));
            // Unlike getClerk, an unknown node gives an empty remind value instead of an
            // exception; remindRow[0] is the Total column.
            string remind = remindRow == null ? "" : Convert.ToString(remindRow[0]);
            string json = "{\"remind\":\"" + remind + "\"}";
            return "{\"data\":" + json + ",\"error\":\"\"}";
        }
        #region 公共事务附件代码重复冗余，修改时需要调整其他文件

        [System.Web.Services.WebMethod]
        public static string getData()
        {
            // HHmmssffff makes a ten-digit token, such as 1430251234 at 14:30:25.1234. Each call
            // replaces the token from any earlier load, so only the latest loaded form can submit.
            System.Web.HttpContext.Current.Session["affairPostVerify"] = System.DateTime.Now.ToString("HHmmssffff");
           
            string sqlTable = "WebOA_Affair";
            string sqlField = "TOP 1 Id, File0Name, File0Size,File1Name,File1Size,File2Name,File2Size,File3Name,File3Size,File4Name,File4Size,File5Name,File5Size,File6Name,File6Size,File7Name,File7Size,File8Name,File8Size,File9Name,File9Size";
            // The pending row is a row of the current user whose Subject is still null, like the
            // rows the insert branch of setAttach creates. TOP 1 has no ORDER BY, so no particular
            // row is preferred when several match.
            string sqlWhere = "Subject Is Null AND Addresser = @Addresser";
            DataRow Fields = Lib.GetFields(sqlTable, sqlField, sqlWhere, Param("@Addresser", System.Web.HttpContext.Current.User.Identity.Name));
            if (Fields != null)
            {
                string file = "";
                // Slots are scanned from 0 to 9 and empty names skipped, so fid keeps the real
                // column index across gaps: files in slots 0 and 3 are listed with fid 0 and 3.
                for (int i = 0; i <= 9; i++)
                {
                    if (!string.IsNullOrEmpty(Fields["File" + i + "Name"].ToString()))
                    {
                        // fileSize is the byte count formatted by Web.Lib.MaxUnit. A named slot
                        // with a NULL size makes Convert.ToInt64 throw.
                        file += 
                            (file == "" ? "" : ",") + 
                            "{" +
                                "\"id\":\"" + Fields["id"] + "\"" +
                                ",\"fid\":" + i +
                                ",\"fileName\":\"" + Web.Lib.FmtJson(Fields["File" + i + "Name"].ToString()) + "\"" +
                                ",\"fileSize\":\"" + Web.Lib.MaxUnit(Convert.ToInt64(Fields["File" + i + "Size"])) + "\"" +
                            "}";
                    }
                }
                string json = 
                    "{" + 
                        "\"id\":\"" + Fields["Id"].ToString() + "\"" + 
                        ",\"file\":[" + file + "]" + 
                    "}";
                return 
                    "{" + 
                        "\"data\":" + json + 
                        ",\"error\":\"\"" + 
                        ",\"verify\":\"" + System.Web.HttpContext.Current.Session["affairPostVerify"] + "\"" + 
                    "}";
            }
            else 
            { return "{\"data\":\"\",\"error\":\"没有查找到临时附件！\",\"verify\":\"" + System.Web.HttpContext.Current.Session["affairPostVerify"] + "\"}"; }
        }

        [System.Web.Services.WebMethod]
        public static string setData(
            string id,
            string kind,
            string nodeText,
            string team,
            string title,
            string subject,
            string url,
            string body,
            string memo,
            string tplReport,
            string orderNo,
            string recipients,
            string recipientsText,
            string ruleManage,
            string ruleManageText,
            bool remind,
            string verify)
        {
            string data = "";
            string error = "";

            // Both save branches set the token to an empty string after success. Resending the old
            // token then fails this check and returns the repeated-submit error.
            if(System.Web.HttpContext.Current.Session["affairPostVerify"] != null && verify == System.Web.HttpContext.Current.Session["affairPostVerify"].ToString())
            {
                Dictionary<string, string> userData = (Dictionary<string, string>)HttpContext.Current.Session["userData"];

                // One JSON object records the submit step with index 0, result 提交 and an empty
                // opinion. The insert stores it alone, while the update appends it after a comma.
                // Comment therefore holds a comma-joined list of objects, which View.getData wraps
                // in brackets.
                string comment = 
                    "{" +
                        "\"index\":0" +
                        ",\"node\":\"" + Web.Lib.FmtJson(kind) + "\"" +
                        ",\"nodeText\":\"" + Web.Lib.FmtJson(nodeText) + "\"" +
                        ",\"clerk\":\"" + userData["user"] + "\"" +
                        ",\"clerkText\":\"" + userData["name"] + "\"" +
                        ",\"date\":\"" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm") + "\"" +
                        ",\"result\":\"提交\"" +
                        ",\"opinion\":\"\"" +
                    "}";

                // A non-empty orderNo only asks for a number. Its value is replaced by the kind's
                // RuleList counter, the counter is written back incremented at the same width, and
                // RuleListText is prefixed. With RuleList 0041 and RuleListText X-, the affair
                // gets X-0041 and RuleList becomes 0042. A non-numeric RuleList makes Int32.Parse
                // throw.
                if (!string.IsNullOrEmpty(orderNo))
                {
                    DataRow Fields = QueryRow("SELECT RuleList,RuleListText FROM WebOA_AffairKind WHERE Code = @Code", Param("@Code", kind));
                    orderNo = Convert.ToString(Fields["RuleList"]);

                    Execute("UPDATE WebOA_AffairKind SET RuleList = @RuleList WHERE Code = @Code",
                        Param("@RuleList", Convert.ToString(Int32.Parse(orderNo) + 1).PadLeft(orderNo.Length, '0')),
                        Param("@Code", kind));
                    orderNo = Fields["RuleListText"].ToString() + orderNo;
                }

                // The {6} placeholder in memo receives the issued number; an empty orderNo removes
                // it, and a null orderNo also removes it, because string.Replace treats a null
                // replacement as empty.
                memo = memo.Replace("{6}", orderNo);

                // A blank id creates a new affair. Otherwise the row is updated only if its
                // addresser is the current user, so another user's id changes nothing and reports
                // the save failure.
                if (string.IsNullOrWhiteSpace(id))
                {
                    // A new affair starts with censor 1 and sendTime from the database server
                    // clock.
                    if (
                        Execute("INSERT INTO WebOA_Affair (" +
                            "kind, team, title, subject, url, body, memo, comment, tplReport, orderNo" +
                            ", recipients, recipientsText, addresser, addresserText" +
                            ", ruleManage, ruleManageText" +
                            ", censor, sendTime" +
                            ") VALUES (" +
                            "@Kind, @Team, @Title, @Subject, @Url, @Body, @Memo, @Comment, @TplReport, @OrderNo" +
                            ", @Recipients, @RecipientsText, @Addresser, @AddresserText" +
                            ", @RuleManage, @RuleManageText" +
                            ", 1, getdate())",
                            Param("@Kind", kind),
                            Param("@Team", team),
                            Param("@Title", title),
                            Param("@Subject", subject),
                            Param("@Url", url),
                            Param("@Body", body),
                            Param("@Memo", memo),
                            Param("@Comment", comment),
                            Param("@TplReport", tplReport),
                            Param("@OrderNo", orderNo),
                            Param("@Recipients", recipients),
                            Param("@RecipientsText", recipientsText),
                            Param("@Addresser", userData["user"]),
                            Param("@AddresserText", userData["name"]),
                            Param("@RuleManage", ruleManage),
                            Param("@RuleManageText", ruleManageText)
                        ) > 0
                    )
                    {
                        data = "数据保存成功！";
                        System.Web.HttpContext.Current.Session["affairPostVerify"] = "";

                        if (remind)//微信信息提醒
                        {
                            // The title is passed as the next-node text of the reminder, and the
                            // reminder's result is not checked.
                            Remind(subject, userData["name"], recipients, nodeText, title);
                        }
                    }
                    else
                    { error = "数据保存失败！"; }
                }
                else
                {//状态为 1 修改后重新提交了
                    // Resubmitting keeps the earlier Comment entries, appends the new step, and
                    // resets censor and sendTime as a new submit does. tplReport is not changed
                    // here.
                    if (
                        Execute("UPDATE WebOA_Affair SET " +
                            "kind = @Kind" +
                            ", team = @Team" +
                            ", title = @Title" +
                            ", subject = @Subject" +
                            ", url = @Url" +
                            ", body = @Body" +
                            ", memo = @Memo" +
                            ", comment = (CASE WHEN comment IS NULL THEN '' ELSE comment + ',' END) + @Comment" +
                            ", orderNo = @OrderNo" +
                            ", recipients = @Recipients" +
                            ", recipientsText = @RecipientsText" +
                            ", addresser = @Addresser" +
                            ", addresserText = @AddresserText" +
                            ", ruleManage = @RuleManage" +
                            ", ruleManageText = @RuleManageText" +
                            ", censor = 1" +
                            ", sendTime = getdate()" +
                            " WHERE id = @Id AND addresser = @Addresser",
                            Param("@Kind", kind),
                            Param("@Team", team),
                            Param("@Title", title),
                            Param("@Subject", subject),
                            Param("@Url", url),
                            Param("@Body", body),
                            Param("@Memo", memo),
                            Param("@Comment", comment),
                            Param("@OrderNo", orderNo),
                            Param("@Recipients", recipients),
                            Param("@RecipientsText", recipientsText),
                            Param("@Addresser", userData["user"]),
                            Param("@AddresserText", userData["name"]),
                            Param("@RuleManage", ruleManage),
                            Param("@RuleManageText", ruleManageText),
                            Param("@Id", id)
                        ) > 0
                    )
                    {
                        data = "数据保存成功！";
                        System.Web.HttpContext.Current.Session["affairPostVerify"] = "";

                        // The check is plain string equality, so the reminder is skipped only when
                        // recipients is exactly the user's code.
                        if (remind && userData["user"] != recipients)
                        {   //回退后重新提交给自己，不提醒
                            Remind(subject, userData["name"], recipients, nodeText, title);
                        }
                    }
                    else
                    { error = "数据保存失败！"; }
                }
            }
            else
            {
                error = "请不要重复提交（刷新）！";
            }

            // Exactly one of data and error is non-empty on every path above.
            return "{\"data\":\"" + data + "\",\"error\":\"" + error + "\"}";
        }

        [System.Web.Services.WebMethod]
        public static string setAttach(string id, string srcId, string srcFid, string node)
        {
            // sqlName collects the JSON file list for the reply. sqlField first lists the source
            // columns to read, then the target columns, and sqlValue holds the insert values.
            System.Text.StringBuilder sqlName = new System.Text.StringBuilder();
            System.Text.StringBuilder sqlField = new System.Text.StringBuilder();
            System.Text.StringBuilder sqlValue = new System.Text.StringBuilder();
            // Each requested slot goes through FileIndex before being joined into column names, so
            // a non-numeric value or one outside 0 to 9 throws ArgumentOutOfRangeException.
            string[] fidArray = srcFid.Split(new char[] { ',' });
            for (int k = 0; k < fidArray.Length; k++)
            {
                fidArray[k] = FileIndex(fidArray[k]);
            }
            foreach (string fid in fidArray)
            {
                sqlField.Append((sqlField.Length == 0 ? "" : ",") + "File" + fid + ",File" + fid + "Name,File" + fid + "Type,File" + fid + "Size");
            }

            // Source files are read only from a row whose addresser is the current user. A missing
            // row returns the not-found error before the connection below is created.
            DataRow Fields = QueryRow("SELECT " + sqlField.ToString() + " FROM WebOA_Affair WHERE Id = @Id AND Addresser = @Addresser", Param("@Id", srcId), Param("@Addresser", System.Web.HttpContext.Current.User.Identity.Name));
            if (Fields == null)
            { return "{\"data\":[], \"error\":\"该信息不存在（数据可能过期了）！\"}"; }
            // One connection and command, with a 600 second timeout, serve both branches. The
            // finally block disposes them on every path, including the early return inside the
            // try.
            SqlConnection myConnection = new SqlConnection(Lib.ConnWebOA);
            SqlCommand myCommand = new SqlCommand();
            myCommand.Connection = myConnection;
            myCommand.CommandTimeout = 600;
            try
            {
                if (myConnection.State != ConnectionState.Open)
                { myConnection.Open(); }

                // An empty or literal "null" id means there is no target row yet. A new row is
                // inserted holding only the addresser and the copied files, renumbered from slot
                // 0, and its identity becomes the id.
                if (id == "" || id == "null")
                {
                    sqlField.Clear();
                    myCommand.Parameters.AddWithValue("@Addresser", System.Web.HttpContext.Current.User.Identity.Name);
                    // All copied files share the single @Node parameter, and the same node is
                    // reported as fileNode.
                    myCommand.Parameters.AddWithValue("@Node", node ?? "");
                    int newi = 0;
                    foreach (string fid in fidArray)
                    {
                        // Values are read from the source slot fid but bound under the new slot
                        // newi, so source slots 2 and 5 land in slots 0 and 1. The content is
                        // bound as SqlDbType.Image.
                        myCommand.Parameters.Add("@File" + newi, SqlDbType.Image);
                        myCommand.Parameters["@File" + newi].Value = Fields["File" + fid];
                        myCommand.Parameters.AddWithValue("@Name" + newi, Fields["File" + fid + "Name"]);
                        myCommand.Parameters.AddWithValue("@Type" + newi, Fields["File" + fid + "Type"]);
                        myCommand.Parameters.AddWithValue("@Size" + newi, Fields["File" + fid + "Size"]);
                        // The first append also adds Addresser and @Addresser, so the column and
                        // value lists stay aligned.
                        sqlField.Append((sqlField.Length == 0 ? "Addresser," : ",") +
                            "File" + newi + ",File" + newi + "Name,File" + newi + "Type,File" + newi + "Size,File" + newi + "Node");
                        sqlValue.Append((sqlValue.Length == 0 ? 
                            "@Addresser," : ",") + 
                            "@File" + newi + ",@Name" + newi + ",@Type" + newi + ",@Size" + newi + ",@Node");
                        // The new id is unknown until the insert runs, so an {id} placeholder is
                        // written now and replaced after SCOPE_IDENTITY returns.
                        sqlName.Append((sqlName.Length == 0 ? "" : ",") +
                            "{" +
                            "\"id\":\"" + "{id}" + "\"" +
                            ",\"fid\":\"" + newi + "\"" +
                            ",\"fileName\":\"" + Web.Lib.FmtJson(Fields["File" + fid + "Name"].ToString()) + "\"" +
                            ",\"fileSize\":\"" + Web.Lib.MaxUnit(Convert.ToInt64(Fields["File" + fid + "Size"])) + "\"" +
                            ",\"fileNode\":\"" + node + "\"" +
                            "}");
                        newi = newi + 1;
                        // At most ten files are copied into the new row; further requested slots
                        // are ignored.
                        if (newi == 10) { break; }
                    }
                    // SCOPE_IDENTITY in the same batch returns the identity created by this
                    // insert.
                    myCommand.CommandText = "INSERT INTO WebOA_Affair (" + sqlField + ") VALUES(" + sqlValue + "); SELECT SCOPE_IDENTITY()";
                    id = myCommand.ExecuteScalar().ToString();
                    sqlName.Replace("{id}", id);
                }
                else{
                    // For an existing target, its ten name columns show which slots are free. A
                    // missing row, or one of another user, returns the not-found error.
                    DataRow tFields = QueryRow("SELECT File0Name,File1Name,File2Name,File3Name,File4Name,File5Name,File6Name,File7Name,File8Name,File9Name FROM WebOA_Affair WHERE id = @Id AND Addresser = @Addresser", Param("@Id", id), Param("@Addresser", System.Web.HttpContext.Current.User.Identity.Name));
                    if (tFields == null)
                    { return "{\"data\":[], \"error\":\"该信息不存在（数据可能过期了）！\"}"; }
                    sqlField.Clear();
                    int newi = 0;
                    foreach (string fid in fidArray)
                    {
                        // Each file takes the lowest empty slot at or after newi, and newi moves
                        // past it, so no slot is reused. With slots 0 and 2 taken, two files go to
                        // slots 1 and 3. A file finds no slot once all ten are taken and is then
                        // skipped.
                        for (int j = newi; j <= 9; j++)
                        {
                            if (string.IsNullOrEmpty(tFields["File" + j + "Name"].ToString()))
                            {
                                myCommand.Parameters.Add("@File" + j, SqlDbType.Image);
                                myCommand.Parameters["@File" + j].Value = Fields["File" + fid];
                                myCommand.Parameters.AddWithValue("@Name" + j, Fields["File" + fid + "Name"]);
                                myCommand.Parameters.AddWithValue("@Type" + j, Fields["File" + fid + "Type"]);
                                myCommand.Parameters.AddWithValue("@Size" + j, Fields["File" + fid + "Size"]);
                                // This branch sets only the File, Name, Type and Size columns and
                                // reports an empty fileNode.
                                sqlField.Append((sqlField.Length == 0 ? "" : ",") + "File" + j + " = @File" + j + ",File" + j + "Name = @Name" + j + ",File" + j + "Type = @Type" + j + ", File" + j + "Size = @Size" + j);
                                sqlName.Append((sqlName.Length == 0 ? "" : ",") +
                                "{" +
                                "\"id\":\"" + id + "\"" +
                                ",\"fid\":\"" + j + "\"" +
                                ",\"fileName\":\"" + Web.Lib.FmtJson(Fields["File" + fid + "Name"].ToString()) + "\"" +
                                ",\"fileSize\":\"" + Web.Lib.MaxUnit(Convert.ToInt64(Fields["File" + fid + "Size"])) + "\"" +
                                ",\"fileNode\":\"\"" +
                                "}");
                                newi = j + 1;
                                break;
                            }
                        }
                    }
                    // The update runs only when at least one file found a free slot.
                    if (sqlField.Length > 0)
                    {
                        myCommand.Parameters.AddWithValue("@Id", id);
                        // The WHERE clause filters by id alone; ownership was already checked by
                        // the tFields query.
                        myCommand.CommandText = "UPDATE WebOA_Affair SET " + sqlField + " WHERE id = @Id";
                        myCommand.ExecuteScalar();
                    }
                }

                string error = "";
                // An empty list can occur only in the update branch when no free slot was found,
                // and it is reported as the ten-attachment limit.
                if(sqlName.Length == 0)
                {
                    error = "附件上传失败：最多只能上传10个附件！";
                }
                return "{\"data\":[" + sqlName + "], \"error\":\"" + error + "\"}";
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                myCommand.Dispose();
                myConnection.Close();
                myConnection.Dispose();
            }
        }

        [System.Web.Services.WebMethod]
        public static bool delFile(string id, string fid)
        {
            // The slot is validated before it is joined into column names. Only a row of the
            // current user is cleared, with Size set to 0, and true means a row changed.
            fid = FileIndex(fid);
            return Execute("UPDATE WebOA_Affair SET File" + fid + " = NULL, File" + fid + "Name = NULL, File" + fid + "Type = NULL, File" + fid + "Size = 0 WHERE Id = @Id AND Addresser = @Addresser", Param("@Id", id), Param("@Addresser", HttpContext.Current.User.Identity.Name)) > 0;
        }

        #endregion


        private static SqlParameter Param(string name, string value)
        {
            // A null value is bound as an empty string; a null Value would make SqlClient treat
            // the parameter as not supplied and fail the command. Param("@Url", null) sends ''.
            return new SqlParameter(name, value ?? "");
        }

        private static DataTable Query(string sql, params SqlParameter[] parameters)
        {
            // Each call creates and disposes its own connection; SqlDataAdapter.Fill opens and
            // closes it itself.
            using (SqlConnection connection = new SqlConnection(Lib.ConnWebOA))
            using (SqlCommand command = new SqlCommand(sql, connection))
            using (SqlDataAdapter adapter = new SqlDataAdapter(command))
            {
                command.Parameters.AddRange(parameters);
                DataTable table = new DataTable();
                adapter.Fill(table);
                return table;
            }
        }

        private static DataRow QueryRow(string sql, params SqlParameter[] parameters)
        {
            DataTable table = Query(sql, parameters);
            // Returns the first row, or null for an empty result; callers that index the row
            // directly rely on it existing.
            return table.Rows.Count > 0 ? table.Rows[0] : null;
        }

        private static int Execute(string sql, params SqlParameter[] parameters)
        {
            using (SqlConnection connection = new SqlConnection(Lib.ConnWebOA))
            using (SqlCommand command = new SqlCommand(sql, connection))
            {
                command.Parameters.AddRange(parameters);
                connection.Open();
                // Returns the affected-row count, which setData and delFile compare with zero.
                return command.ExecuteNonQuery();
            }
        }

        private static string FileIndex(string fid)
        {
            int index;
            // The slot is normalized because it ends up in column names: " 3" and "03" both return
            // "3", while "10" or "x" throws.
            if (!int.TryParse(fid, out index) || index < 0 || index > 9)
            { throw new ArgumentOutOfRangeException("fid"); }
            return index.ToString();
        }

        protected void guid_Init(object sender, EventArgs e)
        {
            // The sender is cast to HiddenField, so this handler must be attached to a
            // HiddenField's Init; every request gets a fresh GUID.
            HiddenField guid = (HiddenField)sender;
            guid.Value = System.Guid.NewGuid().ToString();
        }

    }
}

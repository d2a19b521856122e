/*
 * Static data-access helpers for the pages and handlers. Query and Execute each open their own
 * connection on ConnWebOA; the other members build SQL text from table names, field lists and
 * where clauses and run it through them. Codes grow by four digits per level: a workflow or kind
 * is a four-digit code, and its steps extend it, which NewCode, NextNode and MyCode rely on. Rule
 * lists are comma lists of user names, department codes and roles; MyRule tests them in SQL and
 * InRule in C#, both through Entries. The Web namespace adds a subclass under another name and a
 * message store.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace WebOA
{
    /// <summary>
    /// Shared data access of the site: tables, fields, codes, rules, JSON text and the log,
    /// view and receipt rows. Web.Lib hands on to these members.
    /// </summary>
    public class Lib
    {
        public static string ConnWebOA
        {
            // The indexer gives null for a missing entry, so a missing connection string throws
            // NullReferenceException here.
            get { return ConfigurationManager.ConnectionStrings["ConnWebOA"].ConnectionString; }
        }

        public static string ConnWeb
        {
            get { return ConfigurationManager.ConnectionStrings["ConnWeb"].ConnectionString; }
        }

        public static DataTable Query(string sql, params SqlParameter[] parameters)
        {
            // Fill opens and closes the connection itself; every call uses a fresh connection.
            using (SqlConnection connection = new SqlConnection(ConnWebOA))
            using (SqlCommand command = new SqlCommand(sql, connection))
            using (SqlDataAdapter adapter = new SqlDataAdapter(command))
            {
                // A SqlParameter can belong to only one command, so each call needs new parameter
                // objects, as Param creates them.
                command.Parameters.AddRange(parameters);
                DataTable table = new DataTable();
                adapter.Fill(table);
                return table;
            }
        }

        internal static int Execute(string sql, params SqlParameter[] parameters)
        {
            using (SqlConnection connection = new SqlConnection(ConnWebOA))
            using (SqlCommand command = new SqlCommand(sql, connection))
            {
                command.Parameters.AddRange(parameters);
                // ExecuteNonQuery needs an open connection; the result is the number of rows
                // affected.
                connection.Open();
                return command.ExecuteNonQuery();
            }
        }

        public static SqlParameter Param(string name, object value)
        {
            // null becomes DBNull, because a parameter whose Value is null counts as not supplied
            // and the command fails.
            return new SqlParameter(name, value ?? DBNull.Value);
        }

        public static DataTable GetTable(string sql)
        {
            return Query(sql);
        }

        public static DataTable GetTable(string table, string fields, string where, params SqlParameter[] parameters)
        {
            // where is raw SQL text; the parameters serve any @names it contains.
            return Query("SELECT " + fields + " FROM " + table + " WHERE " + where, parameters);
        }

        public static DataRow GetFields(string table, string fields, string where, params SqlParameter[] parameters)
        {
            DataTable dt = GetTable(table, fields, where, parameters);
            // null when no row matches.
            return dt.Rows.Count > 0 ? dt.Rows[0] : null;
        }

        public static string GetField(string table, string field, string where)
        {
            DataRow row = GetFields(table, field, where);
            // "" when no row matches, and also for a NULL value, since DBNull prints as "".
            return row == null ? "" : row[0].ToString();
        }

        public static int UPD(string table, string set, string where)
        {
            return Execute("UPDATE " + table + " SET " + set + " WHERE " + where);
        }

        public static bool SetField(string table, string set, string where)
        {
            // True when at least one row was updated.
            return UPD(table, set, where) > 0;
        }

        public static int DEL(string table, string where, params SqlParameter[] parameters)
        {
            return Execute("DELETE FROM " + table + " WHERE " + where, parameters);
        }

        public static int Count(string table, string where)
        {
            // COUNT(*) always yields one row, so the text always parses.
            return Convert.ToInt32(GetField(table, "COUNT(*)", where));
        }

        /// <summary>Next free child code of parent: codes grow by four digits a level.</summary>
        public static string NewCode(string table, string parent)
        {
            // With parent "0003" the search covers eight-character codes under it; a highest code
            // of "00030012" gives 12 + 1, so the result is "00030013". With no match MAX is NULL,
            // Convert.ToString gives "", and the result is parent + "0001". A null parent means
            // top-level four-digit codes.
            parent = parent ?? "";
            string max = Convert.ToString(Query("SELECT MAX(Code) FROM " + table + " WHERE Code LIKE @Parent + '%' AND LEN(Code) = @Len",
                Param("@Parent", parent), Param("@Len", parent.Length + 4)).Rows[0][0]);
            int next = max == "" ? 1 : int.Parse(max.Substring(parent.Length)) + 1;
            return parent + next.ToString().PadLeft(4, '0');
        }

        /// <summary>
        /// JSON of the steps that follow node: the codes in its Target, or else the next step by
        /// OrderNo; 9999 ends the flow.
        /// </summary>
        public static string NextNode(string table, string node)
        {
            // node must have at least four characters, since its first four pick the workflow; a
            // shorter node throws at Substring.
            DataTable current = Query("SELECT Target, OrderNo FROM " + table + " WHERE Code = @Code", Param("@Code", node));
            string target = current.Rows.Count > 0 ? current.Rows[0]["Target"].ToString() : "";
            DataTable next;
            if (target != "" && target != "0000")
            {
                // Only listed codes inside the same workflow with Censor = 1 are returned. "9999"
                // matches no row here and is handled below.
                next = Query("SELECT Code, Name FROM " + table + " WHERE ',' + @Target + ',' LIKE '%,' + Code + ',%' AND Code LIKE @Flow + '%' AND Censor = 1 ORDER BY OrderNo, Code",
                    Param("@Target", target), Param("@Flow", node.Substring(0, 4)));
            }
            else
            {
                // -1 is used when the node has no row or no OrderNo, and also when the node is the
                // workflow itself, so the first step by OrderNo follows. For a step with OrderNo
                // 3, the next is the lowest OrderNo above 3.
                int orderNo = current.Rows.Count > 0 && current.Rows[0]["OrderNo"] != DBNull.Value ? Convert.ToInt32(current.Rows[0]["OrderNo"]) : -1;
                if (node.Length == 4) orderNo = -1;
                next = Query("SELECT TOP 1 Code, Name FROM " + table + " WHERE Code LIKE @Flow + '%' AND LEN(Code) > 4 AND OrderNo > @OrderNo AND Censor = 1 ORDER BY OrderNo, Code",
                    Param("@Flow", node.Substring(0, 4)), Param("@OrderNo", orderNo));
            }
            // The end entry "9999" is added when no step follows, or when Target names 9999
            // alongside steps, as in "00030004,9999".
            if (next.Rows.Count == 0 || ("," + target + ",").Contains(",9999,"))
            {
                next.Rows.Add("9999", "*传阅【流程结束】");
            }
            return ToJson(next);
        }

        /// <summary>The top rows (kinds) of table whose rule field holds the user.</summary>
        public static DataTable MyCode(string table, string ruleField, string user, int mode)
        {
            // Lists only top rows, with ParentId 0, that are active and whose rule field admits
            // the user.
            return GetTable(table, "Code, Name", "ParentId = 0 AND Censor = 1 AND " + MyRule(ruleField, user, mode) + " ORDER BY OrderNo, Code");
        }

        /// <summary>The steps of one kind, and the end of the flow.</summary>
        public static DataTable MyCode(string table, string code)
        {
            // Includes every row below the code, not only direct children, then appends the end
            // entry.
            DataTable dt = Query("SELECT Code, Name FROM " + table + " WHERE Code LIKE @Code + '%' AND LEN(Code) > LEN(@Code) ORDER BY OrderNo, Code", Param("@Code", code));
            dt.Rows.Add("9999", "*传阅【流程结束】");
            return dt;
        }

        /// <summary>The user's own name, department code and roles: what a rule list may name.</summary>
        private static List<string> Entries(string user)
        {
            // The list always starts with the user name. The department Kind is added only when it
            // is non-empty, and every role row follows.
            List<string> entries = new List<string> { user };
            DataTable kind = Query("SELECT Kind FROM system_UserDetail WHERE UserName = @User", Param("@User", user));
            if (kind.Rows.Count > 0 && kind.Rows[0][0].ToString() != "") entries.Add(kind.Rows[0][0].ToString());
            foreach (DataRow row in Query("SELECT RoleName FROM system_UsersInRoles WHERE UserName = @User", Param("@User", user)).Rows)
            {
                entries.Add(row[0].ToString());
            }
            return entries;
        }

        /// <summary>
        /// SQL condition: the comma list in field names the user, the user's department or one
        /// of the user's roles; with mode 1 an empty list holds everyone.
        /// </summary>
        public static string MyRule(string field, string user, int mode)
        {
            StringBuilder rule = new StringBuilder("(");
            foreach (string entry in Entries(user ?? ""))
            {
                // Each entry becomes a comma-wrapped LIKE test, with quotes doubled because the
                // entry is written into the SQL text. User "li" with role "Admin" on RuleRead
                // gives ',' + ISNULL(RuleRead,'') + ',' LIKE '%,li,%' OR the same with
                // '%,Admin,%'.
                rule.Append((rule.Length == 1 ? "" : " OR ") + "',' + ISNULL(" + field + ",'') + ',' LIKE '%," + entry.Replace("'", "''") + ",%'");
            }
            // Only mode 1 lets an empty or NULL list admit everyone.
            if (mode == 1) rule.Append(" OR ISNULL(" + field + ",'') = ''");
            return rule.Append(")").ToString();
        }

        /// <summary>The test of MyRule on one value.</summary>
        public static bool InRule(string value, string user, int mode)
        {
            // Value "li,Admin" admits user "li", or any user holding role Admin; an empty value
            // admits everyone only in mode 1.
            if (mode == 1 && string.IsNullOrEmpty(value)) return true;
            string list = "," + value + ",";
            foreach (string entry in Entries(user ?? ""))
            {
                if (list.Contains("," + entry + ",")) return true;
            }
            return false;
        }

        /// <summary>
        /// Each row becomes an object keyed by column name: bool values are written as true or
        /// false and every other value as a string, with NULL as "". An empty table gives "[]".
        /// Column names are written without escaping.
        /// </summary>
        public static string ToJson(DataTable table)
        {
            StringBuilder json = new StringBuilder("[");
            foreach (DataRow row in table.Rows)
            {
                json.Append(json.Length == 1 ? "{" : ",{");
                for (int i = 0; i < table.Columns.Count; i++)
                {
                    object value = row[i];
                    json.Append((i == 0 ? "\"" : ",\"") + table.Columns[i].ColumnName + "\":");
                    if (value is bool) json.Append((bool)value ? "true" : "false");
                    else json.Append("\"" + FmtJson(value.ToString()) + "\"");
                }
                json.Append("}");
            }
            return json.Append("]").ToString();
        }

        /// <summary>Escapes text for a JSON string.</summary>
        public static string FmtJson(string text)
        {
            StringBuilder json = new StringBuilder();
            foreach (char c in text ?? "")
            {
                switch (c)
                {
                    case '\\': json.Append("\\\\"); break;
                    case '"': json.Append("\\\""); break;
                    case '\n': json.Append("\\n"); break;
                    case '\r': json.Append("\\r"); break;
                    case '\t': json.Append("\\t"); break;
                    default:
                        if (c < ' ') json.Append("\\u" + ((int)c).ToString("x4"));
                        else json.Append(c);
                        break;
                }
            }
            return json.ToString();
        }

        /// <summary>Stored JSON text put into a reply: line breaks escaped, empty text as "".</summary>
        public static string SpclJson(string text)
        {
            // The text is taken as JSON already and only line breaks and tabs are escaped; null or
            // empty gives the literal "".
            if (string.IsNullOrEmpty(text)) return "\"\"";
            return text.Replace("\r", "\\r").Replace("\n", "\\n").Replace("\t", "\\t");
        }

        /// <summary>A byte count as B, K, M or G.</summary>
        public static string MaxUnit(long size)
        {
            string[] units = { "B", "K", "M", "G" };
            double value = size;
            int unit = 0;
            // Divides by 1024 until below 1024, stopping at G: 1536 gives "1.5K", 500 gives
            // "500B", and 5 × 1024⁴ gives "5120G". Bytes are rounded to whole numbers, and the
            // other units to one decimal, printed in the current culture.
            while (value >= 1024 && unit < units.Length - 1)
            {
                value /= 1024;
                unit++;
            }
            return Math.Round(value, unit == 0 ? 0 : 1) + units[unit];
        }

        /// <summary>Users named by a comma list of users and departments: "uers", "names", "phones".</summary>
        public static Dictionary<string, string> GetUsers(string recipients)
        {
            List<string> users = new List<string>(), names = new List<string>(), phones = new List<string>();
            // A name in the list matches either a user name or a department Kind, so a department
            // code brings in all its active users. The three lists stay aligned by position, and
            // every key is present, empty when nothing matches.
            foreach (DataRow row in Query("SELECT UserName, TrueName, Phone FROM system_UserDetail WHERE Censor = 1 AND (',' + @List + ',' LIKE '%,' + UserName + ',%' OR ',' + @List + ',' LIKE '%,' + Kind + ',%') ORDER BY UserName", Param("@List", recipients ?? "")).Rows)
            {
                users.Add(row["UserName"].ToString());
                names.Add(row["TrueName"].ToString());
                phones.Add(row["Phone"].ToString());
            }
            return new Dictionary<string, string> { { "uers", string.Join(",", users) }, { "names", string.Join(",", names) }, { "phones", string.Join(",", phones) } };
        }

        /// <summary>The director (user, name) of the user's department (level 2) or of its top department (level 1).</summary>
        public static string[] GetDirector(string user, string kind, int level)
        {
            // Level 1 cuts a longer department code to its first four characters, so "00020005"
            // gives "0002". Among active directors of that department the highest UserNo wins;
            // with none the result is {"", ""}.
            string unit = level == 1 && (kind ?? "").Length > 4 ? kind.Substring(0, 4) : kind;
            DataTable dt = Query("SELECT TOP 1 UserName, TrueName FROM system_UserDetail WHERE Censor = 1 AND Director = 1 AND Kind = @Kind ORDER BY UserNo DESC", Param("@Kind", unit ?? ""));
            return dt.Rows.Count > 0 ? new string[] { dt.Rows[0][0].ToString(), dt.Rows[0][1].ToString() } : new string[] { "", "" };
        }

        public static bool MyLog(string kind, int level, string message, string url, string ip, string user)
        {
            // True when the log row was inserted.
            return Execute("INSERT INTO system_Log (Kind, Level, Message, Url, Ip, UserName, LogTime) VALUES (@Kind, @Level, @Message, @Url, @Ip, @User, GETDATE())",
                Param("@Kind", kind), Param("@Level", level), Param("@Message", message), Param("@Url", url), Param("@Ip", ip), Param("@User", user)) > 0;
        }

        /// <summary>Marks the row as read by the current user: its reader list, count and a view row.</summary>
        public static bool MyView(string table, int id)
        {
            // Needs a current HTTP request, and throws without one.
            string user = System.Web.HttpContext.Current.User.Identity.Name;
            // The name is appended, and ViewAmount raised, only when the reader list does not yet
            // hold the user: NULL becomes "li" and "a" becomes "a,li". The view row below is added
            // on every call.
            Execute("UPDATE " + table + " SET RuleRead = ISNULL(RuleRead + ',', '') + @User, ViewAmount = ISNULL(ViewAmount, 0) + 1 WHERE Id = @Id AND ',' + ISNULL(RuleRead,'') + ',' NOT LIKE '%,' + @User + ',%'",
                Param("@User", user), Param("@Id", id));
            return Execute("INSERT INTO system_View (TableName, RowId, UserName, ViewTime) VALUES (@Table, @Id, @User, GETDATE())",
                Param("@Table", table), Param("@Id", id), Param("@User", user)) > 0;
        }

        /// <summary>Records the current user's receipt of the row.</summary>
        public static bool MyRevert(string table, int id)
        {
            string user = System.Web.HttpContext.Current.User.Identity.Name;
            // Raises the count and adds a receipt row on every call, with no check for an earlier
            // receipt.
            Execute("UPDATE " + table + " SET RevertAmount = ISNULL(RevertAmount, 0) + 1 WHERE Id = @Id", Param("@Id", id));
            return Execute("INSERT INTO system_Revert (TableName, RowId, UserName, RevertTime) VALUES (@Table, @Id, @User, GETDATE())",
                Param("@Table", table), Param("@Id", id), Param("@User", user)) > 0;
        }
    }
}

namespace Web
{
    /// <summary>The same library under the name the pages also use.</summary>
    public class Lib : WebOA.Lib
    {
    }

    /// <summary>Reminders of the affair pages: stored in system_Message for the recipients.</summary>
    public class Lib_wx
    {
        public static bool messageStock(string users, string names, string phones, string message, string source)
        {
            // Null arguments are stored as ""; the result is true when the row was inserted.
            return WebOA.Lib.Execute("INSERT INTO system_Message (Users, Names, Phones, Message, Source, SendTime) VALUES (@Users, @Names, @Phones, @Message, @Source, GETDATE())",
                WebOA.Lib.Param("@Users", users ?? ""), WebOA.Lib.Param("@Names", names ?? ""), WebOA.Lib.Param("@Phones", phones ?? ""),
                WebOA.Lib.Param("@Message", message ?? ""), WebOA.Lib.Param("@Source", source ?? "")) > 0;
        }
    }
}

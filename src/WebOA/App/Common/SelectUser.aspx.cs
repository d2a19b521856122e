/*
 * Backs a staff picker built on a TreeView of organisation units. The first load adds top-level
 * units under the tree's second root node. Expanding a unit raises TreeNodePopulate, which adds
 * its users and then its sub-units, so each level is read only when it is reached. A search
 * reloads from the top, with the keyword filtering users only. Saving hands the checked codes and
 * names to the calling window by script, and three static page methods return unit and user lists
 * as JSON.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Web.Services;

namespace WebOA.App.Common
{
    /// <summary>
    /// 专用选择人的页
    /// </summary>
    public partial class SelectUser : System.Web.UI.Page
    {
        /// <summary>
        /// Whether unit nodes show checkboxes; set from the session on every load, postbacks
        /// included, so that units added by a search or an expansion show them too.
        /// </summary>
        private bool Mass = false;

        protected void Page_Load(object sender, EventArgs e)
        {            
            //指定输出的页面不缓存
            Response.Cache.SetCacheability(HttpCacheability.NoCache);
            Response.Cache.SetNoStore();

            this.tbx_Keyword.Focus();

            Dictionary<string, string> userData = (Dictionary<string, string>)Session["userData"];
            // Checkboxes are turned on when the session's "mass" entry exists and is neither
            // empty nor "0"; for example "1" enables them and "0" leaves them off.
            if (userData.ContainsKey("mass") && userData["mass"] != "" && userData["mass"] != "0")
            {
                Mass = true;
            }
            if (!IsPostBack)
            {
                this.PopulateOrganization(this.TreeView1.Nodes[1]);
            }
        }
        /// <summary>
        /// Adds the direct child units of parentNode: codes that start with the parent's code, any
        /// '*' removed, and are exactly four characters longer, so parent "0001" yields "00010002"
        /// but not "000100020001". Outside the System role the WHERE clause also carries the
        /// condition returned by Web.Lib.MyRule for "RuleRead" and the user's name.
        /// </summary>
        private void PopulateOrganization(TreeNode parentNode)
        {
            //打开连接
            SqlConnection objConnection = new SqlConnection(Web.Lib.ConnWeb);
            string objCommandString = "Select Code,Name From system_UserKind Where Censor = 1 AND Code LIKE @Code + '%' AND LEN(Code)=" + (parentNode.Value.Replace("*", "").Length + 4) + " AND (" + Web.Lib.MyRule("RuleRead", User.Identity.Name, 1) + ") Order By OrderNo Desc,Code";
            if (User.IsInRole("System"))
            {
                objCommandString = "Select Code,Name From system_UserKind Where Censor = 1 AND Code LIKE @Code + '%' AND LEN(Code)=" + (parentNode.Value.Replace("*", "").Length + 4) + " Order By OrderNo Desc,Code";
            }
            SqlCommand objCommand = new SqlCommand(objCommandString, objConnection);
            objCommand.Parameters.AddWithValue("@Code", parentNode.Value.Replace("*", ""));
            try
            {
                if (objConnection.State != ConnectionState.Open)
                {
                    objConnection.Open();
                }
                //读取服务器中的组织结构
                SqlDataReader reader = objCommand.ExecuteReader();
                while (reader.Read())
                {
                    //创建父节点
                    TreeNode newNode = new TreeNode();
                    newNode.Text = reader["Name"].ToString();
                    newNode.Value = reader["Code"].ToString();
                    //设置父节点的显示图片
                    newNode.ImageUrl = "~/content/images/web/icon16Organization.png";
                    newNode.PopulateOnDemand = true;
                    newNode.SelectAction = TreeNodeSelectAction.Expand;
                    newNode.ShowCheckBox = Mass;

                    string val = Request.QueryString["val"];
                    //选中
                    if (val != null && val != "" && ("," + val + ",").IndexOf("," + newNode.Value + ",", StringComparison.OrdinalIgnoreCase) > -1)
                    {
                        newNode.Checked = true;
                    }
                    newNode.Expanded = true;
                    //添加父节点
                    parentNode.ChildNodes.Add(newNode);
                }
                reader.Close();
                reader.Dispose();
            }
            catch (Exception)
            { 
                throw; 
            }
            finally
            {
                objCommand.Dispose();
                objConnection.Close();
                objConnection.Dispose();
            }
        }
        /// <summary>
        /// Adds the active users of the unit as leaf nodes; the trimmed keyword is matched anywhere
        /// in the real or login name, and an empty keyword gives '%%', matching everyone. Directors
        /// come first, then UserNo descending, then name.
        /// </summary>
        protected void PopulateUser(TreeNode parentNode)
        {
            //打开连接
            SqlConnection objConnection = new SqlConnection(Web.Lib.ConnWeb);
            SqlCommand objCommand = new SqlCommand("Select UserName,TrueName,Director From system_UserDetail Where Censor = 1 AND Kind = @Kind AND (TrueName LIKE '%' + @Keyword + '%' OR UserName LIKE '%' + @Keyword + '%') Order By Director Desc,UserNo Desc,TrueName", objConnection);
            objCommand.Parameters.AddWithValue("@Kind", parentNode.Value);
            objCommand.Parameters.AddWithValue("@Keyword", this.tbx_Keyword.Text.Trim());
            try
            {
                if (objConnection.State != ConnectionState.Open)
                {
                    objConnection.Open();
                }
                SqlDataReader reader = objCommand.ExecuteReader();
                while (reader.Read())
                {
                    // 创建子节点
                    TreeNode newNode = new TreeNode();
                    newNode.Text = reader["TrueName"].ToString();
                    newNode.Value = reader["UserName"].ToString();
                    newNode.ToolTip = reader["UserName"].ToString();
                    if (Convert.ToBoolean(reader["Director"]))
                    {
                        newNode.ImageUrl = "~/content/images/web/icon16Partner.png"; 
                    }
                    else
                    {
                        newNode.ImageUrl = "~/content/images/web/icon16User.png";
                    }
                    newNode.SelectAction = TreeNodeSelectAction.None;

                    string val = Request.QueryString["val"];
                    //选中
                    if (val != null && val != "" && ("," + val + ",").IndexOf("," + newNode.Value + ",", StringComparison.OrdinalIgnoreCase) > -1)
                    {
                        newNode.Checked = true;
                    }
                    // 添加子节点
                    parentNode.ChildNodes.Add(newNode);
                }
                reader.Close();
                reader.Dispose();
            }
            catch (Exception)
            { 
                throw; 
            }
            finally
            {
                objCommand.Dispose();
                objConnection.Close();
                objConnection.Dispose();
            }
        }
        /// <summary>
        /// Users are added before sub-units, so each unit lists its staff above its child units.
        /// </summary>
        protected void TreeView1_TreeNodePopulate(object sender, TreeNodeEventArgs e)
        {
            this.PopulateUser(e.Node);
            this.PopulateOrganization(e.Node);
        }

        protected void btn_Search_Click(object sender, EventArgs e)
        {
            this.TreeView1.Nodes[1].ChildNodes.Clear();
            this.PopulateOrganization(this.TreeView1.Nodes[1]);
        }

        protected void ddl_Expand_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.ddl_Expand.SelectedValue == "-1")
            {
                this.TreeView1.ExpandAll();
            }
            else if (this.ddl_Expand.SelectedValue == "0")
            {
                this.TreeView1.CollapseAll();
            }
        }

        protected void btn_Save_Click(object sender, EventArgs e)
        {
            string value = "";
            string text = "";

            // Checked units and users are joined alike into parallel comma lists: checked users
            // "a" and "b" named "A" and "B" give value "a,b" and text "A,B"; nothing checked gives
            // two empty strings.
            foreach (TreeNode myNode in TreeView1.CheckedNodes)
            {
                if (value == "")
                {
                    value = myNode.Value;
                    text = myNode.Text;
                }
                else
                {
                    value = value + "," + myNode.Value;
                    text = text + "," + myNode.Text;
                }
            }

            // Calls popup on the grandparent window with the query value "frm", the codes and the
            // names, each JavaScript-string encoded; Response.End stops the page so only this
            // script is sent.
            Response.Write("<script language='javascript'>" + "parent.parent.popup(new Array('" + HttpUtility.JavaScriptStringEncode(Request.QueryString["frm"]) + "','" + HttpUtility.JavaScriptStringEncode(value) + "','" + HttpUtility.JavaScriptStringEncode(text) + "'));" + "</script>");
            Response.End();
        }

        /// <summary>
        /// Returns every active unit with its code, its name indented by one indent character per
        /// level after the first (a code of length 8 gets one), the count of users whose Kind is
        /// that code, and checked and disabled both false, wrapped as {"data": ..., "error": ""}.
        /// </summary>
        [WebMethod]
        public static string getKind()
        {
            string listJson = Web.Lib.ToJson(Web.Lib.GetTable("system_UserKind", "code, Replicate('\u3000',Len([Code])/4-1)+[Name] as name,(SELECT COUNT(*) FROM system_UserDetail WHERE Kind = system_UserKind.Code) AS total, CONVERT(BIT, 0) AS checked, CONVERT(BIT, 0) AS disabled", " Censor = 1 ORDER BY Code"));

            return "{\"data\":" + listJson + ",\"error\":\"\"}";
        }

        /// <summary>
        /// Returns one unit's users sorted by name; a null kind becomes empty, and single quotes
        /// are doubled because the value is placed inside a SQL string literal.
        /// </summary>
        [WebMethod]
        public static string getList(string kind)
        {
            string listJson = Web.Lib.ToJson(Web.Lib.GetTable("system_UserDetail", "userName,trueName, kind, CONVERT(BIT, 0) AS checked, CONVERT(BIT, 0) AS disabled", "Kind = '" + (kind ?? "").Replace("'", "''") + "' ORDER BY trueName"));

            return "{\"data\":" + listJson + ",\"error\":\"\"}";
        }

        /// <summary>
        /// Matches the keyword in the real name or in dbo.GetSpell of it across all units, and
        /// every row reports kind '0000'. Quotes are doubled as in getList, and a null search
        /// becomes empty, which matches every user.
        /// </summary>
        [WebMethod]
        public static string search(string search)
        {
            string keyword = (search ?? "").Replace("'", "''");
            string listJson = Web.Lib.ToJson(Web.Lib.GetTable("system_UserDetail", "userName,trueName, '0000' AS kind, CONVERT(BIT, 0) AS checked,  CONVERT(BIT, 0) AS disabled", "trueName LIKE '%" + keyword + "%' OR dbo.GetSpell(trueName) LIKE '%" + keyword + "%' ORDER BY trueName"));

            return "{\"data\":" + listJson + ",\"error\":\"\"}";
        }
    }
}

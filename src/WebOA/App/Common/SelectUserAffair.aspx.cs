/*
 * Backs a staff picker for official documents: a TreeView of units is filled under its first root
 * node on first load, and each unit's users and sub-units are added when it is expanded. The
 * keyword narrows only the user nodes, a search reloads from the top, and the expand drop-down
 * opens or closes everything. The chosen codes and names go back to the calling window by script,
 * either as all checked nodes on save or as the single selected node.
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

namespace WebOA.App.Common
{
    /// <summary>
    /// 公文页 选用人
    /// </summary>
    public partial class SelectUserAffair : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            //指定输出的页面不缓存
            Response.Cache.SetCacheability(HttpCacheability.NoCache);
            // Caching is turned off so each opening of the picker is rebuilt on the server with
            // the current query string.
            Response.Cache.SetNoStore();

            this.tbx_Keyword.Focus();

            if (!IsPostBack)
            { 
                this.PopulateOrganization(this.TreeView1.Nodes[0]);
            }
        }
        /// <summary>
        /// Adds the direct child units of parentNode: codes that begin with the parent's code, '*'
        /// removed, and are four characters longer, so "0001" gives "00010001", "00010002" and so
        /// on. Users outside the System role also get the condition from Web.Lib.MyRule added to
        /// the WHERE clause.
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
                //读取资源段中所有组织结构
                SqlDataReader reader = objCommand.ExecuteReader();
                while (reader.Read())
                {
                    //创建父节点
                    TreeNode newNode = new TreeNode();
                    newNode.Text = reader["Name"].ToString();
                    newNode.Value = reader["Code"].ToString();
                    //设置父节点的显示图片
                    newNode.ImageUrl = "~/Content/Images/web/icon16Organization.png";
                    newNode.PopulateOnDemand = true;
                    // Clicking a unit's text expands it instead of selecting it, and
                    // PopulateOnDemand defers loading its contents to TreeNodePopulate.
                    newNode.SelectAction = TreeNodeSelectAction.Expand;

                    string val = Request.QueryString["val"];
                    //选中
                    if (val != null && val != "" && ("," + val + ",").IndexOf("," + newNode.Value + ",", StringComparison.OrdinalIgnoreCase) > -1)
                    {
                        newNode.Checked = true;
                    }
                    newNode.Expanded = true;
                    //添加子节点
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
        /// Adds the unit's active users as leaves, filtered by the trimmed keyword in the real or
        /// login name (an empty keyword matches all); directors come first, then UserNo descending,
        /// then name.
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
                    // Director must convert to bool; true gives the partner icon and false the
                    // plain user icon.
                    if (Convert.ToBoolean(reader["Director"]))
                    {
                        newNode.ImageUrl = "~/Content/Images/web/icon16Partner.png";
                    }
                    else
                    {
                        newNode.ImageUrl = "~/Content/Images/web/icon16User.png";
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
        /// Staff are added before sub-units, so a unit lists its people above its child units.
        /// </summary>
        protected void TreeView1_TreeNodePopulate(object sender, TreeNodeEventArgs e)
        {
            this.PopulateUser(e.Node);
            this.PopulateOrganization(e.Node);
        }

        protected void btn_Search_Click(object sender, EventArgs e)
        {
            // Removing the old units avoids duplicates; the reload shows the top units again, and
            // the new keyword filters users as units are expanded.
            this.TreeView1.Nodes[0].ChildNodes.Clear();
            this.PopulateOrganization(this.TreeView1.Nodes[0]);
        }

        protected void ddl_Expand_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Values "-1" and "0" expand or collapse every node; other values change nothing.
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

            // Builds parallel comma lists from every checked node, unit or user: checking "u1"
            // named "A" and "u2" named "B" gives "u1,u2" and "A,B".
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

            // The codes, the names and the query value "frm" are encoded as JavaScript strings and
            // passed to popup on the grandparent window; Response.End keeps the rest of the page
            // from rendering.
            Response.Write("<script language='javascript'>" + 
                "parent.parent.popup(new Array('" + HttpUtility.JavaScriptStringEncode(Request.QueryString["frm"]) + "','" + HttpUtility.JavaScriptStringEncode(value) + "','" + HttpUtility.JavaScriptStringEncode(text) + "'));" + 
                "</script>"); 
            Response.End(); 
        }

        /// <summary>
        /// Returns one node instead of the checked set: the selected node's code and name go to the
        /// same popup call, and the response ends there.
        /// </summary>
        protected void TreeView1_SelectedNodeChanged(object sender, EventArgs e)
        {
            Response.Write("<script language='javascript'>" + "parent.parent.popup(new Array('" + HttpUtility.JavaScriptStringEncode(Request.QueryString["frm"]) + "','" + HttpUtility.JavaScriptStringEncode(this.TreeView1.SelectedNode.Value) + "','" + HttpUtility.JavaScriptStringEncode(this.TreeView1.SelectedNode.Text) + "'));" + "</script>");
            Response.End(); 
        }
    }
}

/*
 * Admin page for the WebOA_NewsKind category tree. PopulateTreeView reads the categories and links
 * nodes by Id and ParentId into TreeView1, and every insert, update or delete clears and rebuilds
 * the tree. The selected tree node carries state between calls: its Value is the category Code and
 * its Target holds the Id, which the insert handler uses as the parent id and code prefix. New
 * codes come from Lib.NewCode given the parent code. A delete is cancelled while any WebOA_News
 * Kind still starts with the category's code.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace WebOA.App.OA.News.Admin
{
    public partial class Kind : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.IsPostBack)
            {
                // The first request builds the full tree with nothing selected.
                PopulateTreeView(this.TreeView1, "WebOA_NewsKind", "", "");
            }
        }

        // 创建树形目录
        private void PopulateTreeView(TreeView myTreeView, string tableName, string Code, string selectVal)
        {
            SqlConnection conn = new SqlConnection(Lib.ConnWebOA);
            // Max(Id) sizes an array indexed directly by Id, so every Id and ParentId must lie
            // between 0 and that maximum. When no rows match, the result is DBNull and no tree is
            // built.
            SqlCommand cmd = new SqlCommand("Select Max(Id) As count From " + tableName + " Where Code Like '" + Code + "%'", conn);
            SqlCommand cmd2 = new SqlCommand("Select Id,ParentId,Code,Name,Comment,RuleRead,RuleWrite From " + tableName + " Where Code Like '" + Code + "%' Order By OrderNo,Code", conn);
            try
            {
                if (conn.State != ConnectionState.Open)
                {
                    conn.Open();
                }
                object treeCount = cmd.ExecuteScalar();
                if (treeCount != DBNull.Value)
                {

                    // Example: a maximum Id of 12 gives 13 slots, 0 through 12. ParentId 0 marks a
                    // root, so slot 0 is never used as a parent.
                    TreeNode[] nodes = new TreeNode[(int)treeCount + 1];
                    for (int i = 0; i < nodes.Length; i++)
                    {
                        nodes[i] = new TreeNode();
                    }

                    // Every node exists before reading starts, so rows may arrive in any order; a
                    // child read before its parent is still added under it, and the parent's row
                    // fills in that node's text later.
                    SqlDataReader reader = cmd2.ExecuteReader();
                    while (reader.Read())
                    {
                        int ParentID = (int)reader["ParentId"];
                        int Id = (int)reader["Id"];
                        nodes[Id].Text = reader["Name"].ToString();
                        nodes[Id].ToolTip = reader["Comment"].ToString();
                        nodes[Id].Value = reader["Code"].ToString();
                        // Target stores the Id so FormView1_ItemInserting can use the selected
                        // node as ParentId.
                        nodes[Id].Target = reader["Id"].ToString();
                        nodes[Id].ImageUrl = "~/Content/Images/web/icon16Folder.png";
                        nodes[Id].ExpandAll();
                        //在编辑状态下进入时同时选中相应节点
                        if (selectVal != null && selectVal != "" && nodes[Id].Value == selectVal)
                        {
                            nodes[Id].Selected = true;
                        }

                        if (ParentID == 0)
                        {
                            myTreeView.Nodes.Add(nodes[Id]);
                        }
                        else
                        {
                            nodes[ParentID].ChildNodes.Add(nodes[Id]);
                        }
                    }
                    reader.Close();
                    reader.Dispose();
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                cmd2.Dispose();
                cmd.Dispose();
                conn.Close();
                conn.Dispose();
            }
        }

        protected void cbx_Censor_Init(object sender, EventArgs e)
        {
            ((CheckBox)(sender)).Checked = true;
        }

        protected void NameTextBox_Init(object sender, EventArgs e)
        {
            ((TextBox)(sender)).Focus();
        }

        /// <summary>
        /// New categories default to OrderNo 999, which sorts them after lower numbers in Order By
        /// OrderNo,Code.
        /// </summary>
        protected void OrderNoTextBox_Init(object sender, EventArgs e)
        {
            ((TextBox)(sender)).Text = "999";
        }

        /// <summary>
        /// The HTML readonly attribute stops typing in the browser, but the value is still posted
        /// back.
        /// </summary>
        protected void Readonly_Init(object sender, EventArgs e)
        {
            ((TextBox)(sender)).Attributes["readonly"] = "true";
        }

        protected void FormView1_ItemInserting(object sender, FormViewInsertEventArgs e)
        {
            //--插入同级菜单时获得父ID
            string pid = TreeView1.SelectedNode.Target;
            // A node must be selected: its Id becomes the new category's ParentId and its Code is
            // the prefix passed to Lib.NewCode.
            SqlDataSource1.InsertParameters["ParentId"].DefaultValue = pid;

            string parentCode = TreeView1.SelectedValue;

            string newcode = Lib.NewCode("WebOA_NewsKind", parentCode);
            SqlDataSource1.InsertParameters["Code"].DefaultValue = newcode;
        }

        protected void FormView1_ItemUpdating(object sender, FormViewUpdateEventArgs e)
        {
            // The checkbox state is stored as 1 or 0; checked gives "1".
            SqlDataSource1.UpdateParameters["Priority"].DefaultValue = Convert.ToInt32(((CheckBox)FormView1.FindControl("cbx_Priority")).Checked).ToString();
        }

        protected void FormView1_ItemUpdated(object sender, FormViewUpdatedEventArgs e)
        {
            //修改分类成功
            ClientScript.RegisterClientScriptBlock(GetType(), "", "<script>alert('成功：当前分类修改成功！');</script>");
            //树型菜单目录重建
            string selVal = TreeView1.SelectedValue;
            TreeView1.Nodes.Clear();
            PopulateTreeView(TreeView1, "WebOA_NewsKind", "", selVal);
        }

        protected void FormView1_ItemInserted(object sender, FormViewInsertedEventArgs e)
        {
            //修改分类成功
            ClientScript.RegisterClientScriptBlock(GetType(), "", "<script>alert('成功：当前分类增加成功！');</script>");
            //树型菜单目录重建
            string selVal = TreeView1.SelectedValue;
            TreeView1.Nodes.Clear();
            PopulateTreeView(TreeView1, "WebOA_NewsKind", "", selVal);
        }

        protected void FormView1_ItemDeleting(object sender, FormViewDeleteEventArgs e)
        {
            string itemKind = FormView1.DataKey[e.RowIndex].ToString();
            // LIKE code% matches this code and any longer code that starts with it, so news filed
            // under deeper codes also blocks the delete.
            if (Lib.Count("WebOA_News", "Kind LIKE '" + itemKind + "%'") > 0)
            {
                ClientScript.RegisterClientScriptBlock(GetType(), "", "<script>alert('失败：当前分类下有记录，请删除记录后重试！');</script>");
                e.Cancel = true;
            }
        }

        protected void FormView1_ItemDeleted(object sender, FormViewDeletedEventArgs e)
        {
            Web.Lib.MyLog("应用日志", 1, "删除信息中心分类“" + TreeView1.SelectedNode.Text + "”成功", "", this.Request.UserHostAddress, this.User.Identity.Name);
            //修改分类成功
            ClientScript.RegisterClientScriptBlock(GetType(), "", "<script>alert('成功：当前分类删除成功！');</script>");
            //树型菜单目录重建
            TreeView1.Nodes.Clear();
            // After a delete the tree is rebuilt with code "0001" preselected.
            PopulateTreeView(TreeView1, "WebOA_NewsKind", "", "0001");
        }

        /// <summary>
        /// Adds a root category: ParentId is 0 and NewCode gets an empty prefix. Every other
        /// parameter is read from the FormView controls.
        /// </summary>
        protected void InsertButton_Click(object sender, EventArgs e)
        {
            //--根菜单及Code
            SqlDataSource1.InsertParameters["ParentId"].DefaultValue = "0";
            SqlDataSource1.InsertParameters["Name"].DefaultValue = ((TextBox)FormView1.FindControl("tbxName")).Text;
            string newcode = Lib.NewCode("WebOA_NewsKind", "");
            SqlDataSource1.InsertParameters["Code"].DefaultValue = newcode;
            SqlDataSource1.InsertParameters["OrderNo"].DefaultValue = ((TextBox)FormView1.FindControl("tbxOrderNo")).Text;
            SqlDataSource1.InsertParameters["Total"].DefaultValue = ((TextBox)FormView1.FindControl("tbxTotal")).Text;
            SqlDataSource1.InsertParameters["Priority"].DefaultValue = Convert.ToInt32(((CheckBox)FormView1.FindControl("cbx_Priority")).Checked).ToString();
            // Censor is passed as "True" or "False", while Priority above is passed as "1" or "0".
            SqlDataSource1.InsertParameters["Censor"].DefaultValue = ((CheckBox)FormView1.FindControl("cbxCensor")).Checked.ToString();
            SqlDataSource1.InsertParameters["RuleRead"].DefaultValue = ((HiddenField)FormView1.FindControl("hdfRead")).Value;
            SqlDataSource1.InsertParameters["RuleReadText"].DefaultValue = ((TextBox)FormView1.FindControl("tbxRead")).Text;
            SqlDataSource1.InsertParameters["RuleWrite"].DefaultValue = ((HiddenField)FormView1.FindControl("hdfWrite")).Value;
            SqlDataSource1.InsertParameters["RuleWriteText"].DefaultValue = ((TextBox)FormView1.FindControl("tbxWrite")).Text;
            SqlDataSource1.InsertParameters["RuleManage"].DefaultValue = ((HiddenField)FormView1.FindControl("hdfManage")).Value;
            SqlDataSource1.InsertParameters["RuleManageText"].DefaultValue = ((TextBox)FormView1.FindControl("tbxManage")).Text;

            try
            {
                SqlDataSource1.Insert();
                //修改分类成功
                ClientScript.RegisterClientScriptBlock(GetType(), "", "<script>alert('成功：当前分类增加成功！');</script>");
                //树型菜单目录重建
                string selVal = TreeView1.SelectedValue;
                TreeView1.Nodes.Clear();
                PopulateTreeView(TreeView1, "WebOA_NewsKind", "", selVal);
            }
            catch (Exception)
            {

                throw;
            }
        }
    }
}

<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebOA.App.OA.News.Admin.Kind" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <title>信息分类</title>
    <link rel="stylesheet" type="text/css" href="../../../../content/weboa.min.css" />
</head>
<body>
    <form id="form1" runat="server">
        <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:ConnWebOA %>"
            OldValuesParameterFormatString="original_{0}"
            SelectCommand="SELECT Id, Code, Name, Comment, OrderNo, Total, Priority, Censor, RuleRead, RuleReadText, RuleWrite, RuleWriteText, RuleManage, RuleManageText FROM WebOA_NewsKind WHERE Code = @Code"
            InsertCommand="INSERT INTO WebOA_NewsKind (ParentId, Code, Name, Comment, OrderNo, Total, Priority, Censor, RuleRead, RuleReadText, RuleWrite, RuleWriteText, RuleManage, RuleManageText) VALUES (@ParentId, @Code, @Name, @Comment, @OrderNo, @Total, @Priority, @Censor, @RuleRead, @RuleReadText, @RuleWrite, @RuleWriteText, @RuleManage, @RuleManageText)"
            UpdateCommand="UPDATE WebOA_NewsKind SET Name = @Name, Comment = @Comment, OrderNo = @OrderNo, Total = @Total, Priority = @Priority, Censor = @Censor, RuleRead = @RuleRead, RuleReadText = @RuleReadText, RuleWrite = @RuleWrite, RuleWriteText = @RuleWriteText, RuleManage = @RuleManage, RuleManageText = @RuleManageText WHERE Code = @original_Code"
            DeleteCommand="DELETE FROM WebOA_NewsKind WHERE Code LIKE @original_Code + '%'">
            <SelectParameters>
                <asp:ControlParameter ControlID="TreeView1" Name="Code" PropertyName="SelectedValue" />
            </SelectParameters>
            <InsertParameters>
                <asp:Parameter Name="ParentId" Type="Int32" />
                <asp:Parameter Name="Code" />
                <asp:Parameter Name="Name" />
                <asp:Parameter Name="Comment" />
                <asp:Parameter Name="OrderNo" Type="Int32" />
                <asp:Parameter Name="Total" Type="Int32" />
                <asp:Parameter Name="Priority" Type="Int32" DefaultValue="0" />
                <asp:Parameter Name="Censor" Type="Boolean" />
                <asp:Parameter Name="RuleRead" />
                <asp:Parameter Name="RuleReadText" />
                <asp:Parameter Name="RuleWrite" />
                <asp:Parameter Name="RuleWriteText" />
                <asp:Parameter Name="RuleManage" />
                <asp:Parameter Name="RuleManageText" />
            </InsertParameters>
            <UpdateParameters>
                <asp:Parameter Name="Name" />
                <asp:Parameter Name="Comment" />
                <asp:Parameter Name="OrderNo" Type="Int32" />
                <asp:Parameter Name="Total" Type="Int32" />
                <asp:Parameter Name="Priority" Type="Int32" DefaultValue="0" />
                <asp:Parameter Name="Censor" Type="Boolean" />
                <asp:Parameter Name="RuleRead" />
                <asp:Parameter Name="RuleReadText" />
                <asp:Parameter Name="RuleWrite" />
                <asp:Parameter Name="RuleWriteText" />
                <asp:Parameter Name="RuleManage" />
                <asp:Parameter Name="RuleManageText" />
                <asp:Parameter Name="original_Code" />
            </UpdateParameters>
            <DeleteParameters>
                <asp:Parameter Name="original_Code" />
            </DeleteParameters>
        </asp:SqlDataSource>
        <table width="100%"><tr>
        <td valign="top" width="240">
            <asp:TreeView ID="TreeView1" runat="server" ShowLines="True" SelectedNodeStyle-Font-Bold="True" />
        </td>
        <td valign="top">
        <asp:FormView ID="FormView1" runat="server" DataSourceID="SqlDataSource1" DataKeyNames="Code" DefaultMode="Edit"
            OnItemInserting="FormView1_ItemInserting" OnItemInserted="FormView1_ItemInserted" OnItemUpdating="FormView1_ItemUpdating"
            OnItemUpdated="FormView1_ItemUpdated" OnItemDeleting="FormView1_ItemDeleting" OnItemDeleted="FormView1_ItemDeleted">
            <EditItemTemplate>
                <ul class="ul">
                    <li>分类名称 <asp:TextBox ID="tbxName" runat="server" CssClass="border" Text='<%# Bind("Name") %>' OnInit="NameTextBox_Init" />
                        <asp:RequiredFieldValidator ID="rfvName" runat="server" ControlToValidate="tbxName" ErrorMessage="*" /></li>
                    <li>说明 <asp:TextBox ID="tbxComment" runat="server" CssClass="border" Text='<%# Bind("Comment") %>' /></li>
                    <li>排序 <asp:TextBox ID="tbxOrderNo" runat="server" CssClass="border" Text='<%# Bind("OrderNo") %>' />
                        数量 <asp:TextBox ID="tbxTotal" runat="server" CssClass="border" Text='<%# Bind("Total") %>' />
                        <asp:CheckBox ID="cbx_Priority" runat="server" Text="优先" Checked='<%# Convert.ToBoolean(Eval("Priority")) %>' />
                        <asp:CheckBox ID="cbxCensor" runat="server" Text="启用" Checked='<%# Bind("Censor") %>' /></li>
                    <li>阅读人员 <asp:TextBox ID="tbxRead" runat="server" CssClass="border" Text='<%# Bind("RuleReadText") %>' OnInit="Readonly_Init" />
                        <asp:HiddenField ID="hdfRead" runat="server" Value='<%# Bind("RuleRead") %>' />
                        <asp:ImageButton ID="ibtRead" runat="server" ImageUrl="~/Content/Images/web/icon16Select.png" CausesValidation="False"
                            OnClientClick="parent.popup(window.frameElement.contentWindow,'选择阅读人员','../../../com/SelectUser.aspx',[this.id.replace('ibtRead','hdfRead'),this.id.replace('ibtRead','tbxRead')]);return false;" /></li>
                    <li>发布人员 <asp:TextBox ID="tbxWrite" runat="server" CssClass="border" Text='<%# Bind("RuleWriteText") %>' OnInit="Readonly_Init" />
                        <asp:HiddenField ID="hdfWrite" runat="server" Value='<%# Bind("RuleWrite") %>' />
                        <asp:ImageButton ID="ibtWrite" runat="server" ImageUrl="~/Content/Images/web/icon16Select.png" CausesValidation="False"
                            OnClientClick="parent.popup(window.frameElement.contentWindow,'选择发布人员','../../../com/SelectUser.aspx',[this.id.replace('ibtWrite','hdfWrite'),this.id.replace('ibtWrite','tbxWrite')]);return false;" /></li>
                    <li>管理人员 <asp:TextBox ID="tbxManage" runat="server" CssClass="border" Text='<%# Bind("RuleManageText") %>' OnInit="Readonly_Init" />
                        <asp:HiddenField ID="hdfManage" runat="server" Value='<%# Bind("RuleManage") %>' />
                        <asp:ImageButton ID="ibtManage" runat="server" ImageUrl="~/Content/Images/web/icon16Select.png" CausesValidation="False"
                            OnClientClick="parent.popup(window.frameElement.contentWindow,'选择管理人员','../../../com/SelectUser.aspx',[this.id.replace('ibtManage','hdfManage'),this.id.replace('ibtManage','tbxManage')]);return false;" /></li>
                </ul>
                <asp:Button ID="btnUpdate" runat="server" CommandName="Update" Text="保存" />
                <asp:Button ID="btnNew" runat="server" CommandName="New" Text="新增分类" CausesValidation="False" />
                <asp:Button ID="btnDelete" runat="server" CommandName="Delete" Text="删除" CausesValidation="False" OnClientClick="return confirm('删除当前分类及其下级分类？');" />
            </EditItemTemplate>
            <InsertItemTemplate>
                <ul class="ul">
                    <li>分类名称 <asp:TextBox ID="tbxName" runat="server" CssClass="border" Text='<%# Bind("Name") %>' OnInit="NameTextBox_Init" />
                        <asp:RequiredFieldValidator ID="rfvName" runat="server" ControlToValidate="tbxName" ErrorMessage="*" /></li>
                    <li>说明 <asp:TextBox ID="tbxComment" runat="server" CssClass="border" Text='<%# Bind("Comment") %>' /></li>
                    <li>排序 <asp:TextBox ID="tbxOrderNo" runat="server" CssClass="border" Text='<%# Bind("OrderNo") %>' OnInit="OrderNoTextBox_Init" />
                        数量 <asp:TextBox ID="tbxTotal" runat="server" CssClass="border" Text='<%# Bind("Total") %>' />
                        <asp:CheckBox ID="cbx_Priority" runat="server" Text="优先" />
                        <asp:CheckBox ID="cbxCensor" runat="server" Text="启用" Checked='<%# Bind("Censor") %>' OnInit="cbx_Censor_Init" /></li>
                    <li>阅读人员 <asp:TextBox ID="tbxRead" runat="server" CssClass="border" Text='<%# Bind("RuleReadText") %>' OnInit="Readonly_Init" />
                        <asp:HiddenField ID="hdfRead" runat="server" Value='<%# Bind("RuleRead") %>' />
                        <asp:ImageButton ID="ibtRead" runat="server" ImageUrl="~/Content/Images/web/icon16Select.png" CausesValidation="False"
                            OnClientClick="parent.popup(window.frameElement.contentWindow,'选择阅读人员','../../../com/SelectUser.aspx',[this.id.replace('ibtRead','hdfRead'),this.id.replace('ibtRead','tbxRead')]);return false;" /></li>
                    <li>发布人员 <asp:TextBox ID="tbxWrite" runat="server" CssClass="border" Text='<%# Bind("RuleWriteText") %>' OnInit="Readonly_Init" />
                        <asp:HiddenField ID="hdfWrite" runat="server" Value='<%# Bind("RuleWrite") %>' />
                        <asp:ImageButton ID="ibtWrite" runat="server" ImageUrl="~/Content/Images/web/icon16Select.png" CausesValidation="False"
                            OnClientClick="parent.popup(window.frameElement.contentWindow,'选择发布人员','../../../com/SelectUser.aspx',[this.id.replace('ibtWrite','hdfWrite'),this.id.replace('ibtWrite','tbxWrite')]);return false;" /></li>
                    <li>管理人员 <asp:TextBox ID="tbxManage" runat="server" CssClass="border" Text='<%# Bind("RuleManageText") %>' OnInit="Readonly_Init" />
                        <asp:HiddenField ID="hdfManage" runat="server" Value='<%# Bind("RuleManage") %>' />
                        <asp:ImageButton ID="ibtManage" runat="server" ImageUrl="~/Content/Images/web/icon16Select.png" CausesValidation="False"
                            OnClientClick="parent.popup(window.frameElement.contentWindow,'选择管理人员','../../../com/SelectUser.aspx',[this.id.replace('ibtManage','hdfManage'),this.id.replace('ibtManage','tbxManage')]);return false;" /></li>
                </ul>
                <asp:Button ID="btnInsert" runat="server" CommandName="Insert" Text="增加下级分类" />
                <asp:Button ID="btnRoot" runat="server" OnClick="InsertButton_Click" Text="增加顶级分类" />
                <asp:Button ID="btnCancel" runat="server" CommandName="Cancel" Text="取消" CausesValidation="False" />
            </InsertItemTemplate>
            <EmptyDataTemplate>
                <p>请选择左侧分类，或 <asp:Button ID="btnNew" runat="server" CommandName="New" Text="新增分类" /></p>
            </EmptyDataTemplate>
        </asp:FormView>
        </td></tr></table>
    </form>
</body>
</html>

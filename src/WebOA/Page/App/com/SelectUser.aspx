<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebOA.App.Common.SelectUser" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <title>选择人员</title>
    <link rel="stylesheet" type="text/css" href="../../content/weboa.min.css" />
</head>
<body>
    <form id="form1" runat="server">
        <dl class="dl form_bar">
            <dt>
                <asp:DropDownList ID="ddl_Expand" runat="server" CssClass="border" AutoPostBack="True" OnSelectedIndexChanged="ddl_Expand_SelectedIndexChanged">
                    <asp:ListItem Value="">展开方式</asp:ListItem>
                    <asp:ListItem Value="-1">全部展开</asp:ListItem>
                    <asp:ListItem Value="0">全部收起</asp:ListItem>
                </asp:DropDownList>
                <asp:TextBox ID="tbx_Keyword" runat="server" CssClass="border" Width="100px" ToolTip="姓名或拼音首字母" onkeyup="spell(this.value)" autocomplete="off"></asp:TextBox>
                <asp:Button ID="btnSearch" runat="server" Text="搜索" OnClick="btn_Search_Click" />
                <ul id="spell" class="ul"></ul>
            </dt>
            <dd>
                <asp:Button ID="btn_Clear" runat="server" Text="清除" OnClientClick="$('#TreeView1 input:checkbox').prop('checked', false);return false;" />
                <asp:Button ID="btn_Ok" runat="server" Text="确定" OnClick="btn_Save_Click" />
            </dd>
        </dl>
        <asp:TreeView ID="TreeView1" runat="server" ShowCheckBoxes="All" ShowLines="True" PopulateNodesFromClient="False"
            OnTreeNodePopulate="TreeView1_TreeNodePopulate">
            <Nodes>
                <asp:TreeNode Text="选择人员" SelectAction="None" ShowCheckBox="False" />
                <asp:TreeNode Text="组织机构" Value="*" ImageUrl="~/Content/Images/web/icon16Folder.png" ShowCheckBox="False" SelectAction="Expand" Expanded="True" />
            </Nodes>
        </asp:TreeView>
    </form>
    <script type="text/javascript" src="../../Scripts/jquery-1.min.js"></script>
    <script type="text/javascript" src="../../Scripts/weboa.min.js"></script>
    <script type="text/javascript">
        // Names matching the keyword or its pinyin initials; a click searches the tree for that name.
        function spell(v) {
            if (!v) { $('#spell').empty(); return; }
            pageMethod('search', { search: v }, function (o) {
                $('#spell').html($.map(o.data, function (u) { return '<li><a href="javascript:;">' + $('<i>').text(u.trueName).html() + '</a></li>'; }).join(''))
                    .find('a').click(function () { $('#tbx_Keyword').val($(this).text()); $('#btnSearch').click(); });
            });
        }
    </script>
</body>
</html>

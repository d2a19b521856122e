<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebOA.App.OA.News.Adm.List" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <title>信息维护</title>
    <link rel="stylesheet" type="text/css" href="../../../../content/weboa.min.css" />
    <script type="text/javascript" src="../../../../Scripts/jquery-1.min.js"></script>
    <script type="text/javascript" src="../../../../Scripts/weboa.min.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:ConnWebOA %>"
            OldValuesParameterFormatString="original_{0}" CancelSelectOnNullParameter="False" OnSelected="SqlDataSource1_Selected"
            SelectCommand="SELECT WebOA_News.Id, WebOA_News.Subject, WebOA_News.AddresserText, WebOA_News.SendTime, WebOA_News.ViewAmount, WebOA_News.RevertAmount, WebOA_NewsKind.Name AS KindName FROM WebOA_News INNER JOIN WebOA_NewsKind ON WebOA_News.Kind = WebOA_NewsKind.Code WHERE WebOA_News.Subject IS NOT NULL AND (@Addresser = '*' OR WebOA_News.Addresser = @Addresser) AND WebOA_News.Kind LIKE @Kind + '%' AND WebOA_News.SendTime &gt;= @Date1 AND WebOA_News.SendTime &lt; DATEADD(day, 1, @Date2) AND (WebOA_News.Subject LIKE '%' + @Keyword + '%' OR WebOA_News.AddresserText LIKE '%' + @Keyword + '%' OR (@Limit = '1' AND WebOA_News.Body LIKE '%' + @Keyword + '%')) ORDER BY WebOA_News.OrderNo, WebOA_News.SendTime DESC"
            DeleteCommand="DELETE FROM WebOA_News WHERE Id = @original_Id">
            <SelectParameters>
                <asp:ControlParameter ControlID="Addresser" Name="Addresser" PropertyName="Value" />
                <asp:ControlParameter ControlID="ddl_Kind" Name="Kind" PropertyName="SelectedValue" ConvertEmptyStringToNull="False" />
                <asp:ControlParameter ControlID="Date1" Name="Date1" PropertyName="Text" Type="DateTime" />
                <asp:ControlParameter ControlID="Date2" Name="Date2" PropertyName="Text" Type="DateTime" />
                <asp:ControlParameter ControlID="tbx_Keyword" Name="Keyword" PropertyName="Text" ConvertEmptyStringToNull="False" />
                <asp:ControlParameter ControlID="cbl_Limit" Name="Limit" PropertyName="SelectedValue" ConvertEmptyStringToNull="False" />
            </SelectParameters>
            <DeleteParameters>
                <asp:Parameter Name="original_Id" Type="Int32" />
            </DeleteParameters>
        </asp:SqlDataSource>
        <asp:HiddenField ID="Addresser" runat="server" OnInit="Addresser_Init" />
        <dl class="dl form_bar">
            <dt><asp:Label ID="lbl_Total" runat="server" /></dt>
            <dd>日期 <asp:TextBox ID="Date1" runat="server" CssClass="border" Width="90" OnInit="Date1_Init" />
                - <asp:TextBox ID="Date2" runat="server" CssClass="border" Width="90" OnInit="Date2_Init" />
                <asp:DropDownList ID="ddl_Kind" runat="server" CssClass="border" AutoPostBack="True" AppendDataBoundItems="True"
                    DataTextField="Name" DataValueField="Code" OnSelectedIndexChanged="CleanKeyword"
                    DataSource='<%# WebOA.Lib.GetTable("WebOA_NewsKind", "Code, Name", WebOA.Lib.MyRule("RuleManage", User.Identity.Name, 1) + " ORDER BY Code") %>'>
                    <asp:ListItem Value="">全部分类</asp:ListItem>
                </asp:DropDownList>
                <asp:CheckBoxList ID="cbl_Limit" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
                    <asp:ListItem Value="1">含正文</asp:ListItem>
                </asp:CheckBoxList>
                <asp:Label ID="Label13" runat="server" Text="关键字(标题/发布人)" />
                <asp:TextBox ID="tbx_Keyword" runat="server" CssClass="border" />
                <asp:Button ID="btnSearch" runat="server" Text="搜索" />
            </dd>
        </dl>
        <asp:GridView ID="GridView1" runat="server" DataSourceID="SqlDataSource1" DataKeyNames="Id,Subject" AutoGenerateColumns="False"
            AllowPaging="True" PageSize="20" Width="100%" CssClass="grid" OnDataBound="GridView1_DataBound" EmptyDataText="没有记录">
            <AlternatingRowStyle CssClass="grid_even" />
            <HeaderStyle CssClass="grid_head" />
            <Columns>
                <asp:TemplateField>
                    <ItemTemplate><asp:CheckBox ID="cbxCheck" runat="server" /></ItemTemplate>
                    <ItemStyle Width="20px" />
                </asp:TemplateField>
                <asp:HyperLinkField HeaderText="标题" DataTextField="Subject" DataNavigateUrlFields="Id" DataNavigateUrlFormatString="../View.aspx?id={0}" />
                <asp:BoundField HeaderText="分类" DataField="KindName" />
                <asp:BoundField HeaderText="发布人" DataField="AddresserText" />
                <asp:BoundField HeaderText="发布时间" DataField="SendTime" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
                <asp:BoundField HeaderText="阅读" DataField="ViewAmount" />
                <asp:BoundField HeaderText="回执" DataField="RevertAmount" />
            </Columns>
            <PagerTemplate>
                <asp:LinkButton ID="lbtDeleteAll" runat="server" OnClick="lbtDeleteAll_Click" OnClientClick="return confirm('删除选中的记录？');">删除选中</asp:LinkButton>
                <asp:DropDownList ID="ddlPageSize" runat="server" AutoPostBack="True" OnSelectedIndexChanged="ddlPageSize_SelectedIndexChanged"
                    SelectedValue='<%# GridView1.PageSize.ToString() %>'>
                    <asp:ListItem>20</asp:ListItem><asp:ListItem>50</asp:ListItem><asp:ListItem>100</asp:ListItem>
                </asp:DropDownList>
                <asp:DropDownList ID="ddlPageIndex" runat="server" AutoPostBack="True" OnInit="ddlPageIndex_Init" OnSelectedIndexChanged="ddlPageIndex_SelectedIndexChanged"
                    SelectedValue='<%# GridView1.PageIndex.ToString() %>' />
            </PagerTemplate>
        </asp:GridView>
        <h4>我发布的信息</h4>
        <select id="myKind" onchange="myList()"></select> <input type="text" id="mySearch" class="border" /> <input type="button" value="查找" onclick="myList()" />
        <ul id="myList"></ul>
        <script type="text/javascript">
            pageMethod('getKind', {}, function (o) { $('#myKind').html('<option value="">全部分类</option>' + $.map(o.data, function (k) { return '<option value="' + k.code + '">' + $('<i>').text(k.name + '(' + k.total + ')').html() + '</option>'; }).join('')); });
            function myList() {
                pageMethod('getList', { kind: $('#myKind').val() || '', search: $('#mySearch').val() }, function (o) {
                    $('#myList').html($.map(o.data, function (r) { return '<li>' + r.sendTime + ' <a href="../View.aspx?id=' + r.id + '">' + $('<i>').text(r.subject).html() + '</a> <a href="#" onclick="myDel(this,\'' + r.id + '\');return false;">删除</a></li>'; }).join(''));
                });
            }
            function myDel(a, id) { if (confirm('删除该信息？')) pageMethod('delData', { id: id }, function (o) { if (o.data) $(a).parent().remove(); }); }
            myList();
        </script>
    </form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebOA.App.OA.Affair.Receive" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>待办事务</title>
    <link rel="stylesheet" type="text/css" href="../../../content/weboa.min.css" />
    <script type="text/javascript" src="../../../Scripts/jquery-1.min.js"></script>
    <script type="text/javascript" src="../../../Scripts/weboa.min.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:HiddenField ID="Addresser" runat="server" OnInit="Addresser_Init" />
        <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:ConnWebOA %>"
            SelectCommand="SELECT Id, OrderNo, Kind, Team, Title, Subject, AddresserText, RecipientsText, ViewAmount, SendTime, Censor FROM WebOA_Affair WHERE Kind LIKE @Kind + '%' AND (Subject LIKE '%' + @Keyword + '%' OR AddresserText LIKE '%' + @Keyword + '%') AND DATEDIFF(day, @Date1, SendTime) >= 0 AND DATEDIFF(day, @Date2, SendTime) <= 0"
            CancelSelectOnNullParameter="False" OnInit="SqlDataSource1_Init" OnSelected="SqlDataSource1_Selected">
            <SelectParameters>
                <asp:ControlParameter ControlID="ddl_Kind" Name="Kind" PropertyName="SelectedValue" ConvertEmptyStringToNull="False" />
                <asp:ControlParameter ControlID="tbx_Keyword" Name="Keyword" PropertyName="Text" ConvertEmptyStringToNull="False" />
                <asp:ControlParameter ControlID="Date1" Name="Date1" PropertyName="Text" Type="DateTime" />
                <asp:ControlParameter ControlID="Date2" Name="Date2" PropertyName="Text" Type="DateTime" />
            </SelectParameters>
        </asp:SqlDataSource>
        <dl class="dl form_bar">
            <dt><asp:Label ID="lbl_Total" runat="server" /></dt>
            <dd>
                日期：<asp:TextBox ID="Date1" runat="server" CssClass="border" Width="80" OnInit="Date1_Init" />
                -<asp:TextBox ID="Date2" runat="server" CssClass="border" Width="80" OnInit="Date2_Init" />
                流程：<asp:DropDownList ID="ddl_Kind" runat="server" CssClass="border" DataTextField="Name" DataValueField="Code" AppendDataBoundItems="true"
                    DataSource='<%# WebOA.Lib.GetTable("SELECT Code, Name FROM WebOA_AffairKind WHERE ParentId = 0 ORDER BY OrderNo, Code") %>'>
                    <asp:ListItem Value="">全部</asp:ListItem>
                </asp:DropDownList>
                <asp:Label ID="Label13" runat="server" Text="关键字：" ToolTip="查询条件：标题或发送人" />
                <asp:TextBox ID="tbx_Keyword" runat="server" CssClass="border" />
                <asp:Button ID="btnSearch" runat="server" Text="搜索" />
                <asp:LinkButton ID="lbtClean" runat="server" OnClick="CleanKeyword" CssClass="noPrint">清除</asp:LinkButton>
                <asp:LinkButton ID="lbtDraft" runat="server" OnClick="lbtDraft_Click" CssClass="noPrint" OnClientClick="return confirm('将选中的事务退为草稿？');">退为草稿</asp:LinkButton>
                <a href="javascript:void(0)" class="noPrint" onclick="affairList('Date1','Date2','tbx_Keyword','list')">快速列表</a>
            </dd>
        </dl>
        <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" DataSourceID="SqlDataSource1" DataKeyNames="Id"
            OnDataBound="GridView1_DataBound" Width="100%" PageSize="20" AllowPaging="True" CssClass="grid">
            <AlternatingRowStyle CssClass="grid_even" />
            <Columns>
                <asp:TemplateField>
                    <ItemTemplate><asp:CheckBox ID="cbxCheck" runat="server" /></ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="OrderNo" HeaderText="编号" />
                <asp:HyperLinkField DataTextField="Subject" HeaderText="标题" DataNavigateUrlFields="Id" DataNavigateUrlFormatString="Work.aspx?id={0}" />
                <asp:BoundField DataField="Title" HeaderText="流程" />
                <asp:BoundField DataField="AddresserText" HeaderText="发送人" />
                <asp:BoundField DataField="SendTime" HeaderText="发送时间" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
                <asp:TemplateField HeaderText="后续步骤">
                    <ItemTemplate><a href="javascript:void(0)" onclick="affairNodes(this,'<%# Eval("Team") %>')">查看</a></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField>
                    <ItemTemplate><a href="javascript:void(0)" onclick="affairBan(this,'<%# Eval("Id") %>')"><%# Eval("Censor").Equals(true) ? "禁止" : "已禁止" %></a></ItemTemplate>
                </asp:TemplateField>
            </Columns>
            <PagerSettings Position="Bottom" />
            <PagerTemplate>
                每页<asp:DropDownList ID="ddlPageSize" runat="server" AutoPostBack="True" OnSelectedIndexChanged="ddlPageSize_SelectedIndexChanged"
                    SelectedValue='<%# GridView1.PageSize.ToString() %>'>
                    <asp:ListItem>10</asp:ListItem><asp:ListItem>20</asp:ListItem><asp:ListItem>50</asp:ListItem><asp:ListItem>100</asp:ListItem>
                </asp:DropDownList>条
                <asp:DropDownList ID="ddlPageIndex" runat="server" AutoPostBack="True" OnInit="ddlPageIndex_Init" OnSelectedIndexChanged="ddlPageIndex_SelectedIndexChanged"
                    SelectedValue='<%# GridView1.PageIndex.ToString() %>' />
            </PagerTemplate>
        </asp:GridView>
        <ul id="list"></ul>
    </form>
</body>
</html>

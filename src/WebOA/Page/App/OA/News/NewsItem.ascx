<%@ Control Language="C#" AutoEventWireup="true" Inherits="WebOA.App.OA.News.NewsItem" %>
<asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:ConnWebOA %>"
    SelectCommand="SELECT WebOA_News.Id, WebOA_News.Subject, WebOA_News.AddresserText, CONVERT(VARCHAR(10),WebOA_News.SendTime,120) AS SendTime, WebOA_NewsKind.Name AS KindName FROM WebOA_News INNER JOIN WebOA_NewsKind ON WebOA_News.Kind = WebOA_NewsKind.Code WHERE (WebOA_News.Censor = 1) AND (WebOA_News.Subject IS NOT NULL)"
    OnInit="SqlDataSource1_Init" OnSelected="SqlDataSource1_Selected"></asp:SqlDataSource>
<div class="form_bar">
    <asp:Image ID="Image1" runat="server" ImageUrl="~/content/images/web/icon16Folder.png" />
    <asp:Label ID="lblTitle" runat="server" OnInit="lblTitle_Init"></asp:Label>
    (<asp:Label ID="lblTotal" runat="server"></asp:Label>)
    <asp:ImageButton ID="ibtMore" runat="server" ImageUrl="~/content/images/web/icon16Select.png" AlternateText="更多" PostBackUrl="~/App/OA/News/News.aspx" />
    <asp:GridView ID="GridView1" runat="server" DataSourceID="SqlDataSource1" AutoGenerateColumns="False" ShowHeader="False"
        GridLines="None" Width="100%" RowStyle-CssClass="grid_body" OnRowDataBound="GridView1_RowDataBound" EmptyDataText="暂无信息">
        <Columns>
            <asp:HyperLinkField DataTextField="Subject" DataNavigateUrlFields="Id" DataNavigateUrlFormatString="~/App/OA/News/View.aspx?id={0}" />
            <asp:BoundField DataField="KindName" />
            <asp:BoundField DataField="AddresserText" />
            <asp:BoundField DataField="SendTime" />
        </Columns>
    </asp:GridView>
</div>

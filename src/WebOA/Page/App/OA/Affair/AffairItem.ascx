<%@ Control Language="C#" AutoEventWireup="true" Inherits="WebOA.App.OA.Affair.AffairItem" %>
<asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:ConnWebOA %>"
    SelectCommand="SELECT Id, Subject, AddresserText, SendTime, RevertTime FROM WebOA_Affair WHERE Censor = 1"
    OnInit="SqlDataSource1_Init" OnSelected="SqlDataSource1_Selected" />
<div class="form_bar">
    <asp:Image ID="Image1" runat="server" ImageUrl="~/content/images/web/icon16Folder.png" />
    <asp:Label ID="lblTitle" runat="server" OnInit="lblTitle_Init" />
    (<asp:Label ID="lblTotal" runat="server" />)
    <asp:ImageButton ID="ibtMore" runat="server" ImageUrl="~/content/images/web/icon16Select.png" AlternateText="更多"
        ToolTip="更多" PostBackUrl="~/App/OA/Affair/Receive.aspx" CausesValidation="False" />
</div>
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" DataSourceID="SqlDataSource1" DataKeyNames="Id"
    ShowHeader="False" GridLines="None" Width="100%" OnRowDataBound="GridView1_RowDataBound" RowStyle-CssClass="grid_body">
    <Columns>
        <asp:HyperLinkField DataTextField="Subject" DataNavigateUrlFields="Id" DataNavigateUrlFormatString="~/App/OA/Affair/Work.aspx?id={0}" />
        <asp:BoundField DataField="AddresserText" />
        <asp:BoundField DataField="SendTime" DataFormatString="{0:yyyy-MM-dd}" />
    </Columns>
</asp:GridView>

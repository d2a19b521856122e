<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebOA.App.OA.News.View" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <title>信息浏览</title>
    <link rel="stylesheet" type="text/css" href="../../../content/weboa.min.css" />
    <script type="text/javascript" src="../../../Scripts/jquery-1.min.js"></script>
    <script type="text/javascript" src="../../../Scripts/weboa.min.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:ConnWebOA %>" OnInit="SqlDataSource1_Init"
            SelectCommand="SELECT WebOA_News.Id, WebOA_News.Subject, WebOA_News.Body, WebOA_News.AddresserText, WebOA_News.SendTime, WebOA_News.ViewAmount, WebOA_News.RevertAmount, WebOA_NewsKind.Name AS KindName, WebOA_News.File0Name, WebOA_News.File0Size, WebOA_News.File1Name, WebOA_News.File1Size, WebOA_News.File2Name, WebOA_News.File2Size, WebOA_News.File3Name, WebOA_News.File3Size, WebOA_News.File4Name, WebOA_News.File4Size, WebOA_News.File5Name, WebOA_News.File5Size, WebOA_News.File6Name, WebOA_News.File6Size, WebOA_News.File7Name, WebOA_News.File7Size, WebOA_News.File8Name, WebOA_News.File8Size, WebOA_News.File9Name, WebOA_News.File9Size FROM WebOA_News INNER JOIN WebOA_NewsKind ON WebOA_News.Kind = WebOA_NewsKind.Code WHERE WebOA_News.Censor = 1 AND WebOA_News.Id = @Id">
            <SelectParameters>
                <asp:QueryStringParameter Name="Id" QueryStringField="id" Type="Int32" />
            </SelectParameters>
        </asp:SqlDataSource>
        <asp:FormView ID="FormView1" runat="server" DataSourceID="SqlDataSource1" DataKeyNames="Id" Width="100%" OnDataBound="FormView1_DataBound">
            <ItemTemplate>
                <h2><%# Server.HtmlEncode(Eval("Subject").ToString()) %></h2>
                <p class="form_bar"><%# Eval("KindName") %>　发布人：<%# Eval("AddresserText") %>　日期：<%# Eval("SendTime", "{0:yyyy-MM-dd HH:mm}") %>
                    　阅读：<%# Eval("ViewAmount") %>　回执：<span id="revert"><%# Eval("RevertAmount") %></span>
                    <input type="button" value="回执" onclick="pageMethod('setRevert', { id: '<%# Eval("Id") %>' }, function () { $('#revert').text(+$('#revert').text() + 1); });" /></p>
                <div><%# Server.HtmlDecode(Eval("Body").ToString()) %></div>
                <div id="Files"></div>
            </ItemTemplate>
            <EmptyDataTemplate>该信息不存在或您无权阅读。</EmptyDataTemplate>
        </asp:FormView>
    </form>
</body>
</html>

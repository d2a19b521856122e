<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebOA.Login" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>WebOA 登录</title>
</head>
<body>
    <form id="form1" runat="server">
    <h3>WebOA 办公自动化</h3>
    <p>用户名：<asp:TextBox ID="txtUser" runat="server" /></p>
    <p>密　码：<asp:TextBox ID="txtPassword" runat="server" TextMode="Password" /></p>
    <p><asp:Button ID="btnLogin" runat="server" Text="登录" OnClick="btnLogin_Click" />
        <asp:Label ID="lblMessage" runat="server" ForeColor="Red" /></p>
    </form>
</body>
</html>

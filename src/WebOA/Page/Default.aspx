<%@ Page Language="C#" AutoEventWireup="true" %>
<%@ Register Src="~/App/OA/Affair/AffairItem.ascx" TagPrefix="oa" TagName="AffairItem" %>
<%@ Register Src="~/App/OA/News/NewsItem.ascx" TagPrefix="oa" TagName="NewsItem" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>WebOA 桌面</title>
    <base target="main" />
    <link href="content/weboa.min.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="Scripts/jquery-1.min.js"></script>
    <script type="text/javascript" src="Scripts/weboa.min.js"></script>
    <script type="text/javascript">
        // the pages ask the desktop to refresh its widgets ("tab_Main") after a change
        var tabpanel = { refresh: function () { $('#desktop').load('Default.aspx #desktop > *'); } };
    </script>
</head>
<body>
    <form id="form1" runat="server"><div id="desktop">
    <p><%: User.Identity.Name %> | <a href="Login.aspx?logout=1" target="_top">退出</a></p>
    <h3>事务办理</h3>
    <p><a href="App/OA/Affair/Post.aspx">发起事务</a> | <a href="App/OA/Affair/Receive.aspx">待办事务</a> |
        <a href="App/OA/Affair/Worked.aspx">已办事务</a> | <a href="App/OA/Affair/Find.aspx">事务查询</a> |
        <a href="App/OA/Affair/Adm/Flow.aspx">流程步骤</a> | <a href="App/OA/Affair/Admin/Kind.aspx">流程管理</a></p>
    <oa:AffairItem ID="AffairItem1" runat="server" />
    <h3>信息中心</h3>
    <p><a href="App/OA/News/News.aspx">信息浏览</a> | <a href="App/OA/News/Adm/List.aspx">信息维护</a> |
        <a href="App/OA/News/Admin/Kind.aspx">信息分类</a></p>
    <oa:NewsItem ID="NewsItem1" runat="server" />
    </div></form>
    <iframe name="main" width="100%" height="600"></iframe>
    <div id="tip"></div>
</body>
</html>

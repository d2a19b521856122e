<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebOA.App.OA.News.News" %>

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
        <ul id="list"></ul>
        <script type="text/javascript">
            pageMethod('getList', { timestamp: '' }, function (o) {
                $('#list').html($.map(o.data, function (r) { return '<li>' + r.sendTime + ' <a href="View.aspx?id=' + r.id + '">' + $('<i>').text(r.subject).html() + '</a> ' + $('<i>').text(r.addresserText).html() + '</li>'; }).join('') || '<li>暂无信息</li>');
            });
        </script>
    </form>
</body>
</html>

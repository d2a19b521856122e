<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebOA.App.OA.Affair.View" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>查看事务</title>
    <link rel="stylesheet" type="text/css" href="../../../content/weboa.min.css" />
    <script type="text/javascript" src="../../../Scripts/jquery-1.min.js"></script>
    <script type="text/javascript" src="../../../Scripts/weboa.min.js"></script>
    <script type="text/javascript">
        var id = (/[?&]id=(\d+)/.exec(location.search) || [])[1] || '';
        function text(s) { return $('<i>').text(s == null ? '' : s).html(); }
        $(function () {
            pageMethod('getData', { id: id }, function (o) {
                var a = o.data;
                $('#subject').text(a.subject); $('#body').html(a.body);
                $('#title').text((a.orderNo ? a.orderNo + ' ' : '') + a.title + '（' + a.addresserText + ' ' + a.sendTime + '）');
                $('#steps').html($.map(a.comment, function (c) { return '<tr><td>' + text(c.nodeText) + '</td><td>' + text(c.clerkText) + '</td><td>' + c.date + '</td><td>' + text(c.result) + '</td><td>' + text(c.opinion) + '</td></tr>'; }).join(''));
                $('#files').text($.map(a.file, function (f) { return f.fileName + '(' + f.fileSize + ')'; }).join(' '));
                $('#print').text(a.print);
            });
        });
        // Counts the print, then prints the page.
        function printAffair() { pageMethod('setPrint', { id: id }, function () { window.print(); }); }
    </script>
</head>
<body>
    <form id="form1" runat="server" onsubmit="return false;">
        <dl class="dl form_bar">
            <dt id="title"></dt>
            <dd id="printBar" class="noPrint"><a href="javascript:void(0)" onclick="printAffair()">打印</a></dd>
        </dl>
        <h3 id="subject"></h3>
        <div id="body"></div>
        <p>附件：<span id="files"></span></p>
        <table class="grid"><thead><tr><th>步骤</th><th>办理人</th><th>时间</th><th>结果</th><th>意见</th></tr></thead><tbody id="steps"></tbody></table>
        <p id="print"></p>
    </form>
</body>
</html>

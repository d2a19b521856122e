<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebOA.App.OA.Affair.Post" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>发起事务</title>
    <link rel="stylesheet" type="text/css" href="../../../content/weboa.min.css" />
    <script type="text/javascript" src="../../../Scripts/jquery-1.min.js"></script>
    <script type="text/javascript" src="../../../Plugins/uEditor/ueditor.config.js"></script>
    <script type="text/javascript" src="../../../Plugins/uEditor/ueditor.all.min.js"></script>
    <script type="text/javascript" src="../../../Scripts/weboa.min.js"></script>
    <script type="text/javascript">
        // The draft (a row holding the attachments until the post), the chosen workflow and the verify value of getData.
        var draft = '', flow = {}, files = [], verify = '';
        $(function () {
            UE.getEditor('body');
            pageMethod('getKind', {}, function (o) {
                $('#kind').html($.map(o.data, function (k) { return '<option value="' + k.Code + '">' + $('<i>').text(k.Name).html() + '</option>'; }).join('')).change();
            });
            pageCall('getData', {}, function (o) {
                verify = o.verify;
                if (o.data) { draft = o.data.id; showFiles(o.data.file); }
            });
        });
        function changeKind() {
            var code = $('#kind').val();
            pageMethod('getFlow', { code: code }, function (o) {
                flow = o.data;
                $('#comment').text(flow.comment);
                $('#seal').toggle(flow.seal != '').attr('src', flow.seal);
                $('#attach').toggle(flow.ruleModify != '-1');
                if (flow.script) $.globalEval(flow.script);
                pageMethod('getNode', { node: code, nextNode: flow.priority == '1' ? flow.target : '' }, function (n) {
                    $('#nextNode').html($.map(n.data, function (k) { return '<option value="' + k.Code + '">' + $('<i>').text(k.Name).html() + '</option>'; }).join('')).change();
                });
            });
        }
        // The clerk of the next step, or for the end of the flow the readers the sender picks.
        function changeNode() {
            var next = $('#nextNode').val();
            $('#recipients,#recipientsText').val('');
            if (next == '9999') pageMethod('getRemind', { nextNode: next }, function (o) { $('#remind').prop('checked', o.data.remind == 'True'); });
            else pageMethod('getClerk', { nextNode: next }, function (o) {
                $('#recipients').val(o.data.clerk); $('#recipientsText').val(o.data.clerkText); $('#remind').prop('checked', o.data.remind == 'True');
            });
        }
        function showFiles(list) {
            files = files.concat(list);
            $('#files').html($.map(files, function (f, i) { return $('<i>').text(f.fileName).html() + '(' + f.fileSize + ') <a href="javascript:void(0)" onclick="delFile(' + i + ')">删除</a>'; }).join(' '));
        }
        function addFile() {
            var src = $('#srcFile').val().split(',');
            if (src.length < 2) return;
            pageMethod('setAttach', { id: draft, srcId: src[0], srcFid: src.slice(1).join(','), node: $('#kind').val() }, function (o) {
                if (o.data.length) draft = o.data[0].id;
                showFiles(o.data);
                $('#srcFile,#srcFileText').val('');
            });
        }
        function delFile(i) {
            pageCall('delFile', { id: files[i].id, fid: String(files[i].fid) }, function (ok) { if (ok) { files.splice(i, 1); showFiles([]); } });
        }
        function send() {
            var subject = $.trim($('#subject').val()), kind = $('#kind option:selected'), next = $('#nextNode option:selected');
            if (!subject || !$('#recipients').val()) { alert('请填写标题并选择办理人！'); return; }
            if (Number(flow.ruleModify) > files.length) { alert('至少需要' + flow.ruleModify + '个附件！'); return; }
            pageMethod('setData', {
                id: draft, kind: kind.val(), nodeText: kind.text(), team: next.val(), title: next.text(), subject: subject, url: '',
                body: UE.getEditor('body').getContent(), memo: flow.memo, tplReport: flow.tplReport, orderNo: flow.ruleList,
                recipients: $('#recipients').val(), recipientsText: $('#recipientsText').val(),
                ruleManage: flow.ruleManage, ruleManageText: flow.ruleManageText, remind: $('#remind').prop('checked'), verify: verify
            }, function (o) { alert(o.data); location.href = 'Receive.aspx'; });
        }
    </script>
</head>
<body>
    <form id="form1" runat="server" onsubmit="return false;">
        <asp:HiddenField ID="guid" runat="server" OnInit="guid_Init" />
        <dl class="dl form_bar">
            <dt>流程：<select id="kind" class="border" onchange="changeKind()"></select> <img id="seal" alt="" style="display:none" /></dt>
            <dd id="comment"></dd>
        </dl>
        <p>标题：<input id="subject" class="border" size="60" /></p>
        <textarea id="body"></textarea>
        <p id="attach">附件：<span id="files"></span>
            <input type="hidden" id="srcFile" /><input id="srcFileText" class="border" readonly="readonly" />
            <a href="javascript:void(0)" onclick="parent.popup(window,'选择附件','../../com/SelectFileAffair.aspx?frm=srcFile',['srcFile','srcFileText'])">选择</a>
            <a href="javascript:void(0)" onclick="addFile()">添加</a></p>
        <p>下一步：<select id="nextNode" class="border" onchange="changeNode()"></select>
            办理人：<input type="hidden" id="recipients" /><input id="recipientsText" class="border" readonly="readonly" />
            <a href="javascript:void(0)" onclick="parent.popup(window,'选择人员','../../com/SelectUserAffair.aspx?frm=recipients',['recipients','recipientsText'])">选择</a>
            <label><input type="checkbox" id="remind" />提醒</label>
            <input type="button" value="提交" onclick="send()" /></p>
    </form>
</body>
</html>

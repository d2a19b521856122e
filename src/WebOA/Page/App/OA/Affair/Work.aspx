<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebOA.App.OA.Affair.Work" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>办理事务</title>
    <link rel="stylesheet" type="text/css" href="../../../content/weboa.min.css" />
    <script type="text/javascript" src="../../../Scripts/jquery-1.min.js"></script>
    <script type="text/javascript" src="../../../Scripts/weboa.min.js"></script>
    <script type="text/javascript">
        // The affair (getData), the flow of its current step, its sender's user name and the verify value of getData.
        var id = (/[?&]id=(\d+)/.exec(location.search) || [])[1] || '', affair = {}, flow = {}, addresser = '', files = [], verify = '';
        function text(s) { return $('<i>').text(s == null ? '' : s).html(); }
        $(function () {
            pageMethod('getData', { id: id }, function (o) {
                affair = o.data; verify = o.verify;
                $('#subject').val(affair.subject); $('#body').html(affair.body);
                $('#title').text(affair.title + '（' + affair.addresserText + ' ' + affair.sendTime + '）');
                $('#steps').html($.map(affair.comment, function (c) { return '<tr><td>' + text(c.nodeText) + '</td><td>' + text(c.clerkText) + '</td><td>' + c.date + '</td><td>' + text(c.result) + '</td><td>' + text(c.opinion) + '</td></tr>'; }).join(''));
                showFiles(affair.file);
                if (affair.team == '9999') { $('#work,#attach').hide(); return; }
                pageMethod('getUser', { name: affair.addresserText }, function (u) { addresser = u.data; });
                pageMethod('getNodes', { node: affair.team }, function (n) { $('#nodes').text($.map(n.data, function (k) { return k.Name + '(' + k.RuleWriteText + ')'; }).join(' → ')); });
                pageMethod('getFlow', { code: affair.team }, function (f) {
                    flow = f.data;
                    $('#comment').text(flow.comment);
                    $('#seal').toggle(flow.seal != '').attr('src', flow.seal);
                    $('#attach').toggle(flow.ruleModify != '-1');
                    $('#back').toggle(flow.ruleRead == 'True');
                    if (flow.script) $.globalEval(flow.script);
                    pageMethod('getNode', { node: affair.team, nextNode: flow.priority == '1' ? flow.target : '' }, function (n) {
                        $('#nextNode').html($.map(n.data, function (k) { return '<option value="' + k.Code + '">' + text(k.Name) + '</option>'; }).join('')).change();
                    });
                });
            });
        });
        // The clerk of the next step; at the end of the flow the sender reads it unless others are picked.
        function changeNode() {
            var next = $('#nextNode').val();
            if (next == '9999') pageMethod('getRemind', { nextNode: next }, function (o) {
                $('#recipients').val(addresser); $('#recipientsText').val(affair.addresserText); $('#remind').prop('checked', o.data.remind == 'True');
            });
            else pageMethod('getClerk', { nextNode: next, addresser: addresser }, function (o) {
                $('#recipients').val(o.data.clerk); $('#recipientsText').val(o.data.clerkText); $('#remind').prop('checked', o.data.remind == 'True');
            });
        }
        function showFiles(list) {
            files = files.concat(list);
            $('#files').html($.map(files, function (f, i) { return text(f.fileName) + '(' + f.fileSize + ') <a href="javascript:void(0)" onclick="delFile(' + i + ')">删除</a>'; }).join(' '));
        }
        function addFile() {
            var src = $('#srcFile').val().split(',');
            if (src.length < 2) return;
            pageMethod('setAttach', { id: id, srcId: src[0], srcFid: src.slice(1).join(','), node: affair.team }, function (o) { showFiles(o.data); $('#srcFile,#srcFileText').val(''); });
        }
        function delFile(i) {
            pageCall('delFile', { id: files[i].id, fid: String(files[i].fid) }, function (ok) { if (ok) { files.splice(i, 1); showFiles([]); } });
        }
        // Hands the affair on (同意) to the chosen step, or back (退回) to its sender at the start of the flow.
        function send(result) {
            var next = $('#nextNode option:selected'), back = result == '退回';
            if (!back && !$('#recipients').val()) { alert('请选择办理人！'); return; }
            if (Number(flow.ruleModify) > files.length) { alert('至少需要' + flow.ruleModify + '个附件！'); return; }
            pageMethod('setData', {
                id: id, index: String(affair.comment.length), node: affair.team, nodeText: affair.title,
                team: back ? affair.kind : next.val(), title: back ? affair.comment[0].nodeText : next.text(),
                subject: $('#subject').val(), url: affair.url, memo: typeof affair.memo == 'string' ? affair.memo : JSON.stringify(affair.memo),
                result: result, opinion: $('#opinion').val(), recipients: back ? addresser : $('#recipients').val(), recipientsText: back ? affair.addresserText : $('#recipientsText').val(),
                addresserText: affair.addresserText, remind: $('#remind').prop('checked'), verify: verify
            }, function (o) { alert(o.data); location.href = 'Receive.aspx'; });
        }
    </script>
</head>
<body>
    <form id="form1" runat="server" onsubmit="return false;">
        <dl class="dl form_bar">
            <dt id="title"></dt>
            <dd><a href="View.aspx?id=" onclick="this.href += id">查看</a> <img id="seal" alt="" style="display:none" /></dd>
        </dl>
        <p>标题：<input id="subject" class="border" size="60" /></p>
        <div id="body"></div>
        <table class="grid"><thead><tr><th>步骤</th><th>办理人</th><th>时间</th><th>结果</th><th>意见</th></tr></thead><tbody id="steps"></tbody></table>
        <p id="attach">附件：<span id="files"></span>
            <input type="hidden" id="srcFile" /><input id="srcFileText" class="border" readonly="readonly" />
            <a href="javascript:void(0)" onclick="parent.popup(window,'选择附件','../../com/SelectFileAffair.aspx?frm=srcFile',['srcFile','srcFileText'])">选择</a>
            <a href="javascript:void(0)" onclick="addFile()">添加</a></p>
        <div id="work">
            <p id="comment"></p>
            <p>后续步骤：<span id="nodes"></span></p>
            <p>意见：<textarea id="opinion" class="border" rows="3" cols="60"></textarea></p>
            <p>下一步：<select id="nextNode" class="border" onchange="changeNode()"></select>
                办理人：<input type="hidden" id="recipients" /><input id="recipientsText" class="border" readonly="readonly" />
                <a href="javascript:void(0)" onclick="parent.popup(window,'选择人员','../../com/SelectUserAffair.aspx?frm=recipients',['recipients','recipientsText'])">选择</a>
                <label><input type="checkbox" id="remind" />提醒</label>
                <input type="button" value="同意" onclick="send('同意')" />
                <input type="button" id="back" value="退回" onclick="send('退回')" style="display:none" /></p>
        </div>
    </form>
</body>
</html>

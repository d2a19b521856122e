<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebOA.App.OA.Affair.Admin.Kind" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
    <link rel="stylesheet" type="text/css" href="../../../../content/weboa.min.css" />
    <script type="text/javascript" src="../../../../Scripts/jquery-1.min.js"></script>
    <script type="text/javascript" src="../../../../Plugins/uEditor/ueditor.config.js<%="?" + DateTime.Now.ToString("fff")%>"></script> 
    <script src="../../../../Plugins/uEditor/ueditor.all.min.js" type="text/javascript"></script>
    <script src="../../../../Scripts/prototype.js" type="text/javascript"></script>
    <script src="../../../../Scripts/weboa.min.js" type="text/javascript"></script>
    <script type="text/javascript">
        var windows = [];
        function popup(iframe,title,url,para) {
            for (var i = 0; i < windows.length;i++)
                 if (windows[i][3] == iframe) { windows[i][2].focus(); return; }
            var tbx = document.getElementById('tbxLayerId'),
                div = document.createElement('div'),
                top = (tbx.parentNode.scrollHeight - tbx.parentNode.clientHeight >= 0) ? tbx.parentNode.scrollTop : iframe.parentNode.parentNode.parentNode.parentNode.parentNode.parentNode.parentNode.offsetTop + 50,
                left = (tbx.parentNode.scrollWidth - tbx.parentNode.clientWidth >= 0) ? tbx.parentNode.scrollLeft : window.innerWidth ? (window.innerWidth - 480 > 0 ? window.innerWidth - 480 : 0) / 2 : ((document.documentElement.clientWidth || document.body.clientWidth || window.screen.width) - 480 > 0 ? (document.documentElement.clientWidth || document.body.clientWidth || window.screen.width) - 480 : 0) / 2;
            div.innerHTML = '<div id="krajee-Layer" class="layer-close" style="" onmousedown="window.top.popup(this.parentNode);" ondblclick="window.top.popup(this.parentNode).max();this.className=this.className == \'\' ? \'layer-close\' : this.className.indexOf(\'layer-max\') == -1 ? this.className+\' layer-max\' : \'\';">' +
                '<div class="closebutton-base close popup-header-icon" onclick="close(this.parentNode.parentNode.parentNode);">╳</div>' +
                '<div class="maximizebutton-base maximize popup-header-icon" onclick="this.parentNode.parentNode.parentNode.ondblclick();">☐</div>' +
                '<div class="minimizebutton-base minimize popup-header-icon" onclick="this.parentNode.parentNode.parentNode.ondblclick();">_</div><div id="bmFormModalLabel" class="modal-header"><h3>' + title + '</h3></div>' +
                '<div class="modal-body">' +
                    '<iframe onmouseover="if(event.which!=1){return;}parent.window.event.returnValue = false;this.parentNode.parentNode.parentNode.draggable = false;" onload="document.body.onmouseover=function(){parent.window.event.returnValue = false;this.parentNode.parentNode.parentNode.draggable = false;};document.body.leaveonmouseover=function(){parent.window.event.returnValue = false;this.parentNode.parentNode.parentNode.draggable = false;};document.body.onmouseout=function(){parent.window.event.returnValue = false;this.parentNode.parentNode.parentNode.draggable = false;};document.body.onmouseleave = function(){this.parentNode.parentNode.parentNode.draggable = false;};document.body.onmousedown = function(){parent.window.event.returnValue = false;this.leaveonmouseover();};document.body.onmouseup = function(){ this.onmouseover();};this.height = this.contentWindow.document.body.scrollHeight+10;"  src="' + url + '"  ></iframe>' +
                '</div>' +
                '<div class="modal-footer"><button type="button">保存修改</button></div >' +
                '<div class="krajee-dialog-handler"><div class="ui-resizable-handle ui-resizable-se ui-icon ui-icon-grip-diagonal-se" style=""></div></div></div>';
            div = div.children[0];
            tbx.parentNode.appendChild(div); div.resize().move(top || 0,left || 0);
            div.para = para; div.iframe = iframe;
            windows.push([div, div.innerHTML, div.firstChild.nextSibling, iframe]);
            document.body.addEventListener('mousemove', function (e) { if(e.which!=1){div.draggable=false;} });
            div = null;
        };
        function close(div) {
            div.parentNode.removeChild(div);
            for (var i = 0; i < windows.length; i++) if (windows[i][0] == div) { windows.splice(i, 1); break; };
        };
    </script>
</head>
<body>
    <form id="form1" runat="server" onsubmit="parent.popup(window.frameElement.contentWindow);return true;">
        <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:ConnWebOA %>"
            OldValuesParameterFormatString="original_{0}" SelectCommand="SELECT Code, OrderNo, Name, Censor, RuleManageText, RuleWriteText, Priority, Target, CONVERT(bit,ISNULL(Total,0)) AS Total, CONVERT(bit,ISNULL(RuleRead,0)) AS RuleRead, RuleModify, CONVERT(bit,ISNULL(RuleModifyText,0)) AS RuleModifyText,Memo, targetText=ISNULL(STUFF((select ','+Name from WebOA_AffairKind where ',' + my.Target + ',' LIKE '%,' + code + ',%' for XML path('')),1,1,'') + (CASE WHEN CHARINDEX(',9999,', ',' + my.Target + ',') = 0 THEN '' ELSE ',*传阅【流程结束】' END),'*转到下一节点') FROM WebOA_AffairKind  my WHERE Code LIKE @Kind + '%' AND Name LIKE '%' + @Name + '%' ORDER BY OrderNo,Code" CancelSelectOnNullParameter="False"
            OnSelected="SqlDataSource1_Selected">
            <SelectParameters>
                <asp:ControlParameter ControlID="ddlKind" Name="Kind" PropertyName="SelectedValue" />
                <asp:ControlParameter ControlID="tbxKeyword" ConvertEmptyStringToNull="False" Name="Name"
                    PropertyName="Text" />
            </SelectParameters>
        </asp:SqlDataSource>
        <dl class="dl form_bar">
            <dt>流程：
                <asp:DropDownList ID="ddlKind" runat="server" CssClass="border" AutoPostBack="True"
                    DataTextField="Name" DataValueField="Code" AppendDataBoundItems="true" DataSource='<%# WebOA.Lib.GetTable("SELECT Code,Name FROM WebOA_AffairKind WHERE ParentId = 0  ORDER BY Name") %>' />
                &nbsp;<asp:Label ID="lblTotal" runat="server" />
            </dt>
            <dt>
                &nbsp;<asp:LinkButton ID="lbtNew" runat="server" ToolTip="新建流程" OnCommand="lbtNew_Command" CausesValidation="False" CssClass="noPrint">新建流程</asp:LinkButton>
                &nbsp;<asp:LinkButton ID="lbtCopy" runat="server" ToolTip="新建流程" OnClick="lbtCopy_Click" CausesValidation="False" CssClass="noPrint">复制流程</asp:LinkButton>
                &nbsp;<asp:LinkButton ID="lbtSetForm" runat="server" Visible='<%# ddlKind.SelectedValue != "" %>' OnCommand="lbtSetForm_Command"
                     CausesValidation="False" CssClass="noPrint">设置表单</asp:LinkButton>
                &nbsp;<asp:LinkButton ID="LinkSetReport" runat="server" Visible='<%# ddlKind.SelectedValue != "" %>' OnCommand="lbtSetReport_Command"
                     CausesValidation="False" CssClass="noPrint">设置报表</asp:LinkButton>
            </dt>
            <dd>
                    <asp:Label ID="lblKeyword" runat="server" Text="节点名称：" ToolTip="查询条件：节点名称" CssClass="noPrint"></asp:Label>
                <asp:TextBox ID="tbxKeyword" runat="server" CssClass="border noPrint"></asp:TextBox>
                <asp:Button ID="btnSearch" runat="server" Text="搜索" CssClass="noPrint" />
            </dd>
        </dl>
        <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" DataSourceID="SqlDataSource1"
                OnDataBound="GridView1_DataBound"
                Width="100%" PageSize="35" AllowPaging="True" AllowSorting="True" CssClass="grid">
                <AlternatingRowStyle CssClass="grid_even" />
                <AlternatingRowStyle CssClass="grid_even" />
                <Columns>
                    <asp:TemplateField HeaderText="执行序号" SortExpression="OrderNo">
                        <ItemTemplate>
                        <asp:Label ID="Label2" runat="server" Text='<%# Bind("OrderNo")%>' />
                    </ItemTemplate>
                        <ItemStyle Width="60px"></ItemStyle>
                    </asp:TemplateField>
                    <asp:BoundField DataField="Code" HeaderText="节点代码" SortExpression="Code">
                        <ItemStyle Width="60px"></ItemStyle>
                    </asp:BoundField>
                    <asp:TemplateField HeaderText="节点名称" SortExpression="Name">
                        <ItemTemplate>
                        <asp:Label ID="lblName" runat="server" Text='<%# Bind("Name")%>' />
                    </ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="管理人员" SortExpression="RuleManageText">
                        <ItemTemplate>
                        <asp:TextBox ID="tbxRuleManageText" runat="server" CssClass="noborder" ReadOnly="true"
                                Width="99%" Text='<%# Bind("RuleManageText") %>' ToolTip='<%# Bind("RuleManageText")%>'></asp:TextBox>
                    </ItemTemplate>
                        <ItemStyle CssClass="noPrint" Width="80px"/>
                        <HeaderStyle CssClass="noPrint"/>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="办理人员" SortExpression="RuleWriteText">
                        <ItemTemplate>
                        <asp:TextBox ID="tbxRuleWriteText" runat="server" CssClass="noborder" ReadOnly="true"
                                Width="99%" Text='<%# Bind("RuleWriteText") %>' ToolTip='<%# Bind("RuleWriteText")%>'></asp:TextBox>
                    </ItemTemplate>
                        <ItemStyle Width="160px" />
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="流转方式" SortExpression="Priority">
                        <ItemTemplate>
                        <asp:ListBox ID="lbxPriority" runat="server" CssClass="border"
                                 Rows="1" Enabled="False" SelectedValue='<%# Bind("Priority") %>'>
                                <asp:ListItem Value="0">顺序执行</asp:ListItem>
                                <asp:ListItem Value="1">跳转执行</asp:ListItem>
                            </asp:ListBox>
                    </ItemTemplate>
                        <ItemStyle Width="70px" />
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="转到的节点" SortExpression="Target">
                        <ItemTemplate>
                        <asp:Label ID="lblTargetText" runat="server" Text='<%# Bind("targetText")%>' />
                    </ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="上传附件" SortExpression="RuleModify">
                        <EditItemTemplate>
                        <asp:DropDownList ID="ddlRuleModify" runat="server" CssClass="border" Enabled="False"
                                 SelectedValue='<%# Bind("RuleModify") %>'>
                                <asp:ListItem Selected="True" Value="-1">不传附件</asp:ListItem>
                                <asp:ListItem Value="0">可传附件</asp:ListItem>
                                <asp:ListItem Value="1">必传附件</asp:ListItem>
                                <asp:ListItem Value="2">传2个附件</asp:ListItem>
                                <asp:ListItem Value="3">传3个附件</asp:ListItem>
                                <asp:ListItem Value="4">传4个附件</asp:ListItem>
                                <asp:ListItem Value="5">传5个附件</asp:ListItem>
                            </asp:DropDownList>
                    </EditItemTemplate>
                        <ItemTemplate>
                        <asp:DropDownList ID="ddlRuleModify" runat="server" CssClass="border" Enabled="False"
                                 SelectedValue='<%# Bind("RuleModify") %>'>
                                <asp:ListItem Selected="True" Value="-1">不传附件</asp:ListItem>
                                <asp:ListItem Value="0">可传附件</asp:ListItem>
                                <asp:ListItem Value="1">必传附件</asp:ListItem>
                                <asp:ListItem Value="2">传2个附件</asp:ListItem>
                                <asp:ListItem Value="3">传3个附件</asp:ListItem>
                                <asp:ListItem Value="4">传4个附件</asp:ListItem>
                                <asp:ListItem Value="5">传5个附件</asp:ListItem>
                            </asp:DropDownList>
                    </ItemTemplate>
                        <ItemStyle HorizontalAlign="Center" Width="70px" />
                    </asp:TemplateField>
                    <asp:CheckBoxField DataField="RuleRead" HeaderText="返回" SortExpression="RuleRead" >
                        <ItemStyle HorizontalAlign="Center" Width="30px" />
                    </asp:CheckBoxField>
                    <asp:CheckBoxField DataField="RuleModifyText" HeaderText="打印" SortExpression="RuleModifyText" >
                        <ItemStyle HorizontalAlign="Center" Width="30px" />
                    </asp:CheckBoxField>
                    <asp:CheckBoxField DataField="Total" HeaderText="提醒" SortExpression="Total" >
                        <ItemStyle HorizontalAlign="Center" Width="30px" />
                    </asp:CheckBoxField>
                    <asp:CheckBoxField DataField="Censor" HeaderText="生效" SortExpression="Censor" >
                        <ItemStyle HorizontalAlign="Center" Width="30px" />
                    </asp:CheckBoxField>
                    <asp:TemplateField ShowHeader="False" HeaderText="管理">
                        <ItemTemplate>
                        <asp:LinkButton ID="lbtEdit" runat="server" CausesValidation="False" OnCommand="lbtEdit_Command" CommandArgument='<%# Bind("Code") %>' Text="修改"></asp:LinkButton>                     
                    </ItemTemplate>
                        <HeaderStyle Font-Bold="False" CssClass="noPrint" />
                        <ItemStyle HorizontalAlign="Center" Width="30px"  CssClass="noPrint"/>
                    </asp:TemplateField>
                </Columns>
                <FooterStyle CssClass="grid_foot" />
                <RowStyle CssClass="grid_body" />
                <EditRowStyle CssClass="grid_foot" />
                <EmptyDataRowStyle CssClass="grid_foot" />
                <SelectedRowStyle CssClass="grid_foot" />
                <PagerStyle CssClass="noPrint" HorizontalAlign="Right" />
                <HeaderStyle CssClass="grid_head" Font-Bold="True" />
                <PagerTemplate>
                <asp:LinkButton ID="lbtPrint" runat="server" OnClientClick="window.print();return false;" Text="打印列表">
                    </asp:LinkButton>
            </PagerTemplate>
            </asp:GridView>
        
        <asp:SqlDataSource ID="sdsFlow" runat="server" ConnectionString="<%$ ConnectionStrings:ConnWebOA %>"
                OldValuesParameterFormatString="original_{0}" 
                SelectCommand="SELECT [ParentId], [Code], [Name], [RuleManage], [RuleManageText], [RuleWrite], [RuleWriteText], CONVERT(bit,ISNULL(Total,0)) AS Total, CONVERT(bit,ISNULL(RuleRead,0)) AS RuleRead, RuleModify, CONVERT(bit,ISNULL(RuleModifyText,0)) AS RuleModifyText, ISNULL([Target],'0000') AS Target, [Priority], [Url], [OrderNo], [Censor],[Comment],[Script],[ImageType] FROM [WebOA_AffairKind] WHERE Code = @Code ORDER BY [Code]"
                DeleteCommand="DELETE FROM [WebOA_AffairKind] WHERE [Code] LIKE @original_Code + '%'"
                InsertCommand="INSERT INTO [WebOA_AffairKind] ([ParentId], [Code], [Name], [Total], [RuleRead], [RuleManage], [RuleManageText], [RuleWrite], [RuleWriteText], [RuleModify], [RuleModifyText], [Target], [Priority], [Url], [OrderNo], [Censor], [Comment],[Script],[Image],[ImageType]) VALUES (@ParentId, @Code, @Name, @Total, @RuleRead, @RuleManage, @RuleManageText, @RuleWrite, @RuleWriteText, @RuleModify, @RuleModifyText, @Target, @Priority, @Url, @OrderNo, @Censor, @Comment, @Script, CASE WHEN @ImageType='' THEN NULL ELSE @Image END, CASE WHEN @ImageType='' THEN NULL ELSE @ImageType END)"
                UpdateCommand="UPDATE [WebOA_AffairKind] SET [Name] = @Name,[Total] = @Total,[RuleRead] = @RuleRead,[RuleManage] = @RuleManage,[RuleManageText] = @RuleManageText,[RuleWrite] = @RuleWrite,[RuleWriteText] = @RuleWriteText, [RuleModify] = @RuleModify, [RuleModifyText] = @RuleModifyText, [Target] = @Target,[Priority] = @Priority, [Url] = @Url, [OrderNo] = @OrderNo, [Censor] = @Censor, [Comment] = @Comment, [Script] = @Script, Image = CASE WHEN @ImageType='' THEN NULL ELSE ISNULL(@Image,Image) END, ImageType = CASE WHEN @ImageType='' THEN NULL ELSE ISNULL(@ImageType,ImageType) END WHERE [Code] = @original_Code"  OnInserting="sdsFlow_ImageData"
                OnUpdating="sdsFlow_ImageData">
                <DeleteParameters>
                    <asp:Parameter Name="original_Code" />
                </DeleteParameters>
                <UpdateParameters>
                    <asp:Parameter Name="Name" Type="String" />
                    <asp:Parameter Name="Total" DefaultValue="" />
                    <asp:Parameter Name="RuleRead" />
                    <asp:Parameter Name="RuleManage" />
                    <asp:Parameter Name="RuleManageText" />
                    <asp:Parameter Name="RuleWrite" />
                    <asp:Parameter Name="RuleWriteText" />
                    <asp:Parameter Name="RuleModify" />
                    <asp:Parameter Name="RuleModifyText" />
                    <asp:Parameter Name="Target" />
                    <asp:Parameter Name="Priority" Type="Int32" DefaultValue="0" />
                    <asp:Parameter Name="Url" />
                    <asp:Parameter Name="OrderNo" />
                    <asp:Parameter Name="Censor" />
                    <asp:Parameter Name="Comment" />
                    <asp:Parameter Name="Script" />
                    <asp:Parameter Name="ImageType" />
                    <asp:Parameter Name="original_Code" />
                </UpdateParameters>
                <InsertParameters>
                    <asp:Parameter Name="ParentId" Type="Int32" />
                    <asp:Parameter Name="Code" Type="String" />
                    <asp:Parameter Name="Name" Type="String" />
                    <asp:Parameter Name="Total" DefaultValue="" />
                    <asp:Parameter Name="RuleRead" />
                    <asp:Parameter Name="RuleManage" />
                    <asp:Parameter Name="RuleManageText" />
                    <asp:Parameter Name="RuleWrite" />
                    <asp:Parameter Name="RuleWriteText" />
                    <asp:Parameter Name="RuleModify" />
                    <asp:Parameter Name="RuleModifyText" />
                    <asp:Parameter Name="Target" />
                    <asp:Parameter Name="Priority" Type="Int32" DefaultValue="" />
                    <asp:Parameter Name="Url" />
                    <asp:Parameter Name="OrderNo" />
                    <asp:Parameter Name="Censor" />
                    <asp:Parameter Name="Comment" />
                    <asp:Parameter Name="Script" />
                    <asp:Parameter Name="ImageType" />
                </InsertParameters>
                <SelectParameters>
                    <asp:Parameter Name="Code" />
                </SelectParameters>
            </asp:SqlDataSource>
        <asp:FormView ID="fmvFlow" runat="server" DataKeyNames="Code" ClientIDMode="Static"
                 DataSourceID="sdsFlow" DefaultMode="Insert" Width="600px" OnItemDeleted="fmvFlow_ItemDeleted"
                OnItemInserting="fmvFlow_ItemInserting" OnItemUpdating="fmvFlow_ItemUpdating" 
                OnItemInserted="fmvFlow_ItemInserted" OnItemUpdated="fmvFlow_ItemUpdated" 
                 CellPadding="0" CssClass="modalPopup" Style="margin-left: -300px; margin-top: -250px">
                <EditItemTemplate>
                <dl id="modalPopupTitle" class="modalPopupTitle"><dt>修改节点</dt><dd class="modalPopupClose" onclick="parent.$('#grid_hidden'+document.form1.action.slice(document.form1.action.lastIndexOf('=')+1),parent.document).remove()"></dd></dl>
                <ul class="ul">
                    <li>节点名称
                        <asp:TextBox ID="tbxName" CssClass="border" runat="server" Text='<%# Bind("Name") %>'
                            Width="88%"></asp:TextBox>
                        <asp:RequiredFieldValidator ID="rfvName" runat="server" ControlToValidate="tbxName"
                            ErrorMessage="*" ToolTip="*必须填写节点名称"></asp:RequiredFieldValidator>
                    </li>
                    <li>管理人员
                        <asp:TextBox ID="tbxManage" CssClass="border" runat="server" Text='<%# Bind("RuleManageText") %>'
                            Width="86%" BackColor="WhiteSmoke" EnableTheming="True" 
                            OnInit="Readonly_Init"></asp:TextBox>
                        <asp:HiddenField ID="hdfManage" runat="server" Value='<%# Bind("RuleManage") %>' />
                        <asp:ImageButton ID="ibtManage" runat="server" ImageUrl="~/Content/Images/web/icon16Select.png"
                            OnClientClick="parent.popup(window.frameElement.contentWindow,'选择管理人员','../../../com/SelectUserAffair.aspx',[this.id.replace('ibtManage','hdfManage'),this.id.replace('ibtManage','tbxManage')]);return false;" ClientIDMode="Static" EnableViewState="False"/>
                    </li>

                    <li>办理人员
                        <asp:TextBox ID="tbxWrite" CssClass="border" runat="server" Text='<%# Bind("RuleWriteText") %>'
                            Width="86%" BackColor="WhiteSmoke" EnableTheming="True" 
                            OnInit="Readonly_Init"></asp:TextBox>
                        <asp:HiddenField ID="hdfWrite" runat="server" Value='<%# Bind("RuleWrite") %>' />
                        <asp:ImageButton ID="ibtWrite" runat="server" ImageUrl="~/Content/Images/web/icon16Select.png"
                            OnClientClick="parent.popup(window.frameElement.contentWindow,'选择办理人员','../../../com/SelectUserAffair.aspx',[this.id.replace('ibtWrite','hdfWrite'),this.id.replace('ibtWrite','tbxWrite')]);return false;" ClientIDMode="Static" EnableViewState="False"/>
                    </li>
                    <li>流转方式
                        <asp:ListBox ID="lbxPriority0" CssClass="border" runat="server" Width="25%"
                             SelectedValue='<%# Bind("Priority") %>'>
                            <asp:ListItem Selected="True" Value="0">顺序执行</asp:ListItem>
                            <asp:ListItem Value="1">跳转执行</asp:ListItem>
                        </asp:ListBox>
                        <asp:ListBox ID="lbxTarget" runat="server" AppendDataBoundItems="True" CssClass="border" DataSource='<%# WebOA.Lib.MyCode("WebOA_AffairKind", ddlKind.SelectedValue == "" ? "9999" : ddlKind.SelectedValue) %>'
                             SelectionMode="Multiple" Width="64%" OnDataBound="lbxTarget_DataBound" 
                             DataTextField="Name" DataValueField="Code" ToolTip="最多选择5个节点">
                            <asp:ListItem Value="0000" Text="*转到下一节点" />
                        </asp:ListBox>
                    </li>
                    <li>跳转条件
                        <asp:TextBox ID="tbxUrl" CssClass="border" runat="server" Text='<%# Bind("Url") %>'
                            Width="89%"></asp:TextBox>
                    </li>
                    <li>执行序号
                        <asp:TextBox ID="tbxOrderNo" CssClass="border" runat="server" Text='<%# Bind("OrderNo") %>'
                            Width="25%"></asp:TextBox>
                        <asp:DropDownList ID="ddlRuleModify" runat="server" CssClass="border" Width="22%"
                            SelectedValue='<%# Bind("RuleModify") %>'>
                            <asp:ListItem Selected="True" Value="-1">不传附件</asp:ListItem>
                            <asp:ListItem Value="0">可传附件</asp:ListItem>
                            <asp:ListItem Value="1">必传附件</asp:ListItem>
                            <asp:ListItem Value="2">传2个附件</asp:ListItem>
                            <asp:ListItem Value="3">传3个附件</asp:ListItem>
                            <asp:ListItem Value="4">传4个附件</asp:ListItem>
                            <asp:ListItem Value="5">传5个附件</asp:ListItem>
                        </asp:DropDownList>
                        <asp:CheckBox ID="cbxRuleRead" runat="server" Checked='<%# Bind("RuleRead") %>' Text="返回起点" Width="13%" />
                        <asp:CheckBox ID="cbxRuleModifyText" runat="server" Checked='<%# Bind("RuleModifyText") %>' Text="打印表单" Width="13%" />
                        <asp:CheckBox ID="cbxTotal" runat="server" Checked='<%# Bind("Total") %>' Text="即时提醒 " Width="13%" />
                    <li><asp:Label ID="lblImage" runat="server" ForeColor='<%# Eval("ImageType") != DBNull.Value ? System.Drawing.Color.Blue : System.Drawing.Color.Black %>'
                            onmouseover='<%# Eval("ImageType") != DBNull.Value ? "parent.tip(window.frameElement.contentWindow, this, \"<img src=../Seal.ashx?code=" + Eval("Code") + ">\")" : "" %>'>印章图片</asp:Label>
                        <asp:FileUpload ID="fupImage" runat="server" Width="80%" Accept="image/*"/>
                        <asp:CheckBox ID="cbxImageEmpty" runat="server" Text="清除" Width="8%" ForeColor="Red"/>
                    </li>
                    <li>提示信息
                        <asp:TextBox ID="tbxComment" CssClass="border" runat="server" Text='<%# Bind("Comment") %>'
                            Width="89%" TextMode="MultiLine" Height="30"></asp:TextBox>
                    </li>
                    <li>脚本代码
                        <asp:TextBox ID="tbxScript" CssClass="border" runat="server" Text='<%# Bind("Script") %>'
                            Width="89%" TextMode="MultiLine" Height="140"></asp:TextBox>
                    </li>
                    <asp:CheckBox ID="cbxCensor" runat="server" Checked='<%# Bind("Censor") %>'
                          Text="节点生效" OnInit="cbxCensor_Init" TextAlign="Left" /></dt>
                    <dt><asp:Button ID="btnSave" runat="server" CausesValidation="True" CommandName="Update"
                        Text=" 保 存 " /></dt>
                    <dd><asp:LinkButton ID="lbtDelete" runat="server" CausesValidation="False" CommandName="Delete"
                        Text="删除节点" ForeColor="Red" 
                        OnClientClick="return confirm('您确定要删除当前节点吗？');" 
                            Visible='<%# Eval("ParentId").ToString() != "0" %>'></asp:LinkButton></dd>
                </dl>
            </EditItemTemplate>
            <InsertItemTemplate>
                <ul class="ul">
                    <li>节点名称
                        <asp:TextBox ID="tbxName" CssClass="border" runat="server" Text='<%# Bind("Name") %>'
                            Width="88%"></asp:TextBox>
                        <asp:RequiredFieldValidator ID="rfvName" runat="server" ControlToValidate="tbxName"
                            ErrorMessage="*" ToolTip="*必须填写节点名称"></asp:RequiredFieldValidator>
                    </li>
                    <li>管理人员
                        <asp:TextBox ID="tbxManage" CssClass="border" runat="server" Text='<%# Bind("RuleManageText") %>'
                            Width="86%" BackColor="WhiteSmoke" EnableTheming="True" 
                            OnInit="Readonly_Init"></asp:TextBox>
                        <asp:HiddenField ID="hdfManage" runat="server" Value='<%# Bind("RuleManage") %>' />
                        <asp:ImageButton ID="ibtManage" runat="server" ImageUrl="~/Content/Images/web/icon16Select.png"
                            OnClientClick="parent.popup(window.frameElement.contentWindow,'选择管理人员','../../../com/SelectUserAffair.aspx',[this.id.replace('ibtManage','hdfManage'),this.id.replace('ibtManage','tbxManage')]);return false;" ClientIDMode="Static" EnableViewState="False"/>
                    </li>
                    <li>办理人员
                        <asp:TextBox ID="tbxWrite" CssClass="border" runat="server" Text='<%# Bind("RuleWriteText") %>'
                            Width="86%" BackColor="WhiteSmoke" EnableTheming="True" 
                            OnInit="Readonly_Init"></asp:TextBox>
                        <asp:HiddenField ID="hdfWrite" runat="server" Value='<%# Bind("RuleWrite") %>' />
                        <asp:ImageButton ID="ibtWrite" runat="server" ImageUrl="~/Content/Images/web/icon16Select.png"
                            OnClientClick="parent.popup(window.frameElement.contentWindow,'选择办理人员','../../../com/SelectUserAffair.aspx',[this.id.replace('ibtWrite','hdfWrite'),this.id.replace('ibtWrite','tbxWrite')]);return false;" ClientIDMode="Static" EnableViewState="False" />
                    </li>
                    <li>流转方式
                        <asp:ListBox ID="lbxPriority0" CssClass="border" runat="server"
                            SelectedValue='<%# Bind("Priority") %>' Width="25%">
                            <asp:ListItem Selected="True" Value="0">顺序执行</asp:ListItem>
                            <asp:ListItem Value="1">跳转执行</asp:ListItem>
                        </asp:ListBox>
                        <asp:ListBox ID="lbxTarget" runat="server" AppendDataBoundItems="True" CssClass="border" DataSource='<%# WebOA.Lib.MyCode("WebOA_AffairKind", ddlKind.SelectedValue == "" ? "9999" : ddlKind.SelectedValue) %>'
                            OnDataBound="lbxTarget_DataBound" SelectionMode="Multiple" Width="64%" 
                            DataTextField="Name" DataValueField="Code" ToolTip="最多选择5个节点">
                            <asp:ListItem Value="0000" Text="*转到下一节点" Selected="True"  />
                        </asp:ListBox>
                    </li>
                    <li>跳转条件
                        <asp:TextBox ID="tbxUrl" CssClass="border" runat="server" Text='<%# Bind("Url") %>'
                            Width="89%"></asp:TextBox>
                    </li>
                    <li>执行序号
                        <asp:TextBox ID="tbxOrderNo" CssClass="border" runat="server" Text='<%# Bind("OrderNo") %>'
                            Width="25%"></asp:TextBox>
                        <asp:DropDownList ID="ddlRuleModify" runat="server" CssClass="border"
                            SelectedValue='<%# Bind("RuleModify") %>' Width="22%">
                            <asp:ListItem Selected="True" Value="-1">不传附件</asp:ListItem>
                            <asp:ListItem Value="0">可传附件</asp:ListItem>
                            <asp:ListItem Value="1">必传附件</asp:ListItem>
                            <asp:ListItem Value="2">传2个附件</asp:ListItem>
                            <asp:ListItem Value="3">传3个附件</asp:ListItem>
                            <asp:ListItem Value="4">传4个附件</asp:ListItem>
                            <asp:ListItem Value="5">传5个附件</asp:ListItem>
                        </asp:DropDownList>
                        <asp:CheckBox ID="cbxRuleRead" runat="server" Checked='<%# Bind("RuleRead") %>' Text="返回起点" Width="13%" />
                        <asp:CheckBox ID="cbxRuleModifyText" runat="server" Checked='<%# Bind("RuleModifyText") %>' Text="打印表单" Width="13%" />
                        <asp:CheckBox ID="cbxTotal" runat="server" Checked='<%# Bind("Total") %>' Text="即时提醒" Width="13%" />
                    <li>印章图片
                        <asp:FileUpload ID="fupImage" runat="server" Width="80%" Accept="image/*" />
                        <asp:CheckBox ID="cbxImageEmpty" runat="server" Text="清除" Width="8%" 
                            ForeColor="Red"/>
                    </li>
                    <li>提示信息
                        <asp:TextBox ID="tbxComment" CssClass="border" runat="server" Text='<%# Bind("Comment") %>'
                            Width="89%" TextMode="MultiLine" Height="30"></asp:TextBox>
                    </li>
                    <li>脚本代码
                        <asp:TextBox ID="tbxScript" CssClass="border" runat="server" Text='<%# Bind("Script") %>'
                            Width="89%" TextMode="MultiLine" Height="140"></asp:TextBox>
                    </li>
                    <asp:CheckBox ID="cbxCensor" runat="server" Checked='<%# Bind("Censor") %>'
                            Text="节点生效" OnInit="cbxCensor_Init" TextAlign="Left" /></dt>
                    <dt><asp:Button ID="btnSave" runat="server" CommandName="Insert" Text=" 保 存 " CausesValidation="True" /></dt>
                    <dd></dd>
                </dl>
            </InsertItemTemplate>
        </asp:FormView>
        
        <asp:SqlDataSource ID="sdsForm" runat="server" ConnectionString="<%$ ConnectionStrings:ConnWebOA %>"
                OldValuesParameterFormatString="original_{0}"
                SelectCommand="SELECT [Code], [Name],[Memo], [RuleReadText], [RuleList], [RuleListText] FROM [WebOA_AffairKind] WHERE Code = @Code ORDER BY [Code]"
                UpdateCommand="UPDATE [WebOA_AffairKind] SET [Memo] = @Memo, RuleReadText = @RuleReadText, RuleList = @RuleList,RuleListText = @RuleListText WHERE [Code] = @original_Code">
                <DeleteParameters>
                    <asp:Parameter Name="original_Code" />
                </DeleteParameters>
                <UpdateParameters>
                    <asp:Parameter Name="Memo" />
                    <asp:Parameter Name="RuleReadText" />
                    <asp:Parameter Name="RuleList" />
                    <asp:Parameter Name="RuleListText" />
                    <asp:Parameter Name="original_Code" />
                </UpdateParameters>
                <SelectParameters><asp:ControlParameter ControlID="ddlKind" Name="Code" PropertyName="SelectedValue" /></SelectParameters>
            </asp:SqlDataSource>
        <asp:FormView ID="fmvForm" runat="server" DataKeyNames="Code" ClientIDMode="Static"
                 DefaultMode="Edit" DataSourceID="sdsForm" Width="754px" CellPadding="0" Visible="False"
                CssClass="modalPopup" Style="margin-left: -377px; margin-top: -250px">
                <EditItemTemplate>
                <dl id="modalPopupTitle" class="modalPopupTitle">
                    <dt>设置表单：<asp:Label ID="lblName" runat="server" Text='<%# Bind("Name") %>' /></dt>
                    <dd class="modalPopupClose" onclick="$('#fmvForm').hide();"></dd>
                </dl>
                <asp:TextBox ID="tbxMemo" runat="server" Text='<%# Bind("Memo") %>' ClientIDMode="Static" 
                            TextMode="MultiLine" Width="99.8%" Height="320px"></asp:TextBox>
                <dl class="dl">
                    <dt>
                       &nbsp;字段名称&nbsp;<br />
                       &nbsp;['A','B']&nbsp;
                    </dt>
                    <dt class="pct90">     
                         <asp:TextBox ID="tbxRuleReadText" runat="server" Text='<%# Bind("RuleReadText") %>' ClientIDMode="Static" 
                            TextMode="MultiLine" Width="100%" Height="30px"></asp:TextBox>
                    </dt>
                </dl>                        
                <div class="clear tip">
                    <asp:Literal ID="ltlTip" runat="server" Text="<b>表单项生成规则：</b>表格空单元格生成选填文本框，{}及{ }生成选填和必填文本区，{A,B,C}生成下拉列表框；{}中二位数字及其他字符生成文本框的初始值。<b>有效性验证规则：</b>必填且验证类型 {0}文本，{1}数值，{2}整数，{3}日期，{4}选填日期，{5}日期时间，{6}系统编号，{7}图片；自动填写 {8}姓名，{9}部门。"></asp:Literal>
                </div>
                <ul class="ul">
                    <li class="li">
                        自动编号 <asp:TextBox ID="tbxRuleList" runat="server" Text='<%# Bind("RuleList") %>' Width="40%" CssClass="border"></asp:TextBox>&nbsp;
                        编号前缀 <asp:TextBox ID="tbxRuleListText" runat="server" Text='<%# Bind("RuleListText") %>' Width="40%" CssClass="border"></asp:TextBox>
                    </li>
                    <li class="form_foot aligncenter">
                        <asp:Button ID="btnSave" runat="server" CausesValidation="False" CommandName="Update"
                            Text=" 保 存 " />
                    </li>
                </ul>
            </EditItemTemplate>
        </asp:FormView>
        
        <asp:SqlDataSource ID="sdsReport" runat="server" ConnectionString="<%$ ConnectionStrings:ConnWebOA %>"
                OldValuesParameterFormatString="original_{0}"
                SelectCommand="SELECT [Code], [Name],[tplReport] FROM [WebOA_AffairKind] WHERE Code = @Code ORDER BY [Code]"
                UpdateCommand="UPDATE [WebOA_AffairKind] SET [tplReport] = @tplReport WHERE [Code] = @original_Code">
                <UpdateParameters>
                    <asp:Parameter Name="tplReport" />
                    <asp:Parameter Name="original_Code" />
                </UpdateParameters>
                <SelectParameters><asp:ControlParameter ControlID="ddlKind" Name="Code" PropertyName="SelectedValue" /></SelectParameters>
            </asp:SqlDataSource>
        <asp:FormView ID="fmvReport" runat="server" DataKeyNames="Code" ClientIDMode="Static" DefaultMode="Edit" DataSourceID="sdsReport" Width="754px" CellPadding="0" Visible="False"
                CssClass="modalPopup" Style="margin-left: -377px; margin-top: -250px">
                <EditItemTemplate>
                <dl id="modalPopupTitle" class="modalPopupTitle">
                    <dt>设置报表：<asp:Label ID="lblName" runat="server" Text='<%# Bind("Name") %>' /></dt>
                    <dd class="modalPopupClose" onclick="$('#fmvReport').hide();"></dd>
                </dl>
                <asp:TextBox ID="tbxReport" runat="server" Text='<%# Bind("tplReport") %>' ClientIDMode="Static" 
                            TextMode="MultiLine" Width="99.8%" Height="420px"></asp:TextBox>                
                <div class="clear tip">
                    <asp:Literal ID="ltlTip" runat="server" Text="<b>报表生成规则：</b>{n}——显示第n项数据"></asp:Literal>
                </div>
                <ul class="ul">
                    <li class="form_foot aligncenter">
                        <asp:Button ID="btnSave" runat="server" CausesValidation="False" CommandName="Update"
                            Text=" 保 存 " />
                    </li>
                </ul>
            </EditItemTemplate>
        </asp:FormView>

    </form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebOA.App.Common.SelectFile" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <title>文件查询</title>
    <link rel="stylesheet" type="text/css" href="../../content/weboa.min.css" />
    <script type="text/javascript" src="../../Scripts/weboa.min.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:HiddenField ID="UserName" runat="server" OnInit="UserName_Init" />
        <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:ConnWebOA %>" CancelSelectOnNullParameter="False"
            SelectCommand="SELECT * FROM (
                SELECT Id AS id, 0 AS fid, ISNULL(Kind, '') AS kind, Subject AS subject, SendTime AS sendTime, Addresser AS addresser, File0Name AS fileName, File0Size AS fileSize FROM WebOA_News
                UNION ALL SELECT Id AS id, 1 AS fid, ISNULL(Kind, '') AS kind, Subject AS subject, SendTime AS sendTime, Addresser AS addresser, File1Name AS fileName, File1Size AS fileSize FROM WebOA_News
                UNION ALL SELECT Id AS id, 2 AS fid, ISNULL(Kind, '') AS kind, Subject AS subject, SendTime AS sendTime, Addresser AS addresser, File2Name AS fileName, File2Size AS fileSize FROM WebOA_News
                UNION ALL SELECT Id AS id, 3 AS fid, ISNULL(Kind, '') AS kind, Subject AS subject, SendTime AS sendTime, Addresser AS addresser, File3Name AS fileName, File3Size AS fileSize FROM WebOA_News
                UNION ALL SELECT Id AS id, 4 AS fid, ISNULL(Kind, '') AS kind, Subject AS subject, SendTime AS sendTime, Addresser AS addresser, File4Name AS fileName, File4Size AS fileSize FROM WebOA_News
                UNION ALL SELECT Id AS id, 5 AS fid, ISNULL(Kind, '') AS kind, Subject AS subject, SendTime AS sendTime, Addresser AS addresser, File5Name AS fileName, File5Size AS fileSize FROM WebOA_News
                UNION ALL SELECT Id AS id, 6 AS fid, ISNULL(Kind, '') AS kind, Subject AS subject, SendTime AS sendTime, Addresser AS addresser, File6Name AS fileName, File6Size AS fileSize FROM WebOA_News
                UNION ALL SELECT Id AS id, 7 AS fid, ISNULL(Kind, '') AS kind, Subject AS subject, SendTime AS sendTime, Addresser AS addresser, File7Name AS fileName, File7Size AS fileSize FROM WebOA_News
                UNION ALL SELECT Id AS id, 8 AS fid, ISNULL(Kind, '') AS kind, Subject AS subject, SendTime AS sendTime, Addresser AS addresser, File8Name AS fileName, File8Size AS fileSize FROM WebOA_News
                UNION ALL SELECT Id AS id, 9 AS fid, ISNULL(Kind, '') AS kind, Subject AS subject, SendTime AS sendTime, Addresser AS addresser, File9Name AS fileName, File9Size AS fileSize FROM WebOA_News
            ) f WHERE addresser = @UserName AND fileName IS NOT NULL AND kind LIKE @Kind + '%' AND (fileName LIKE '%' + @Keyword + '%' OR subject LIKE '%' + @Keyword + '%') ORDER BY sendTime DESC, id DESC, fid">
            <SelectParameters>
                <asp:ControlParameter ControlID="UserName" Name="UserName" PropertyName="Value" />
                <asp:ControlParameter ControlID="ddl_Kind" Name="Kind" PropertyName="SelectedValue" ConvertEmptyStringToNull="False" />
                <asp:ControlParameter ControlID="tbx_Keyword" Name="Keyword" PropertyName="Text" ConvertEmptyStringToNull="False" />
            </SelectParameters>
        </asp:SqlDataSource>
        <dl class="dl form_bar">
            <dt>分类：
                <asp:DropDownList ID="ddl_Kind" runat="server" CssClass="border" AutoPostBack="True" AppendDataBoundItems="True" OnInit="ddl_Kind_Init" OnSelectedIndexChanged="ddl_Kind_SelectedIndexChanged"
                    DataTextField="Name" DataValueField="Code" DataSource='<%# WebOA.Lib.GetTable("WebOA_NewsKind", "Code, Name", "Censor = 1 ORDER BY Code") %>'>
                    <asp:ListItem Value="">全部</asp:ListItem>
                </asp:DropDownList>
            </dt>
            <dd>
                <asp:TextBox ID="tbx_Keyword" runat="server" CssClass="border"></asp:TextBox>
                <asp:Button ID="btnSearch" runat="server" Text="搜索" OnClick="btn_Search_Click" />
            </dd>
        </dl>
        <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" DataSourceID="SqlDataSource1" OnRowDataBound="GridView1_RowDataBound"
            Width="100%" PageSize="15" AllowPaging="True" CssClass="grid" RowStyle-CssClass="grid_body" EmptyDataText="没有文件">
            <Columns>
                <asp:BoundField DataField="fileName" HeaderText="文件名" />
                <asp:BoundField DataField="fileSize" HeaderText="大小(字节)" ItemStyle-Width="80px" />
                <asp:BoundField DataField="subject" HeaderText="信息标题" />
                <asp:TemplateField HeaderText="选择" ItemStyle-Width="40px">
                    <ItemTemplate>
                        <a href="javascript:;" onclick="pick(this)" data-value='<%# Eval("id") + "," + Eval("fid") %>' data-text='<%# HttpUtility.HtmlAttributeEncode(Eval("fileName").ToString()) %>'>选择</a>
                    </ItemTemplate>
                </asp:TemplateField>
            </Columns>
        </asp:GridView>
    </form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebOA.App.Common.SelectFileAffair" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <title>选择文档</title>
    <link rel="stylesheet" type="text/css" href="../../content/weboa.min.css" />
    <script type="text/javascript" src="../../Scripts/weboa.min.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:HiddenField ID="UserName" runat="server" OnInit="UserName_Init" />
        <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:ConnWebOA %>"
            SelectCommand="SELECT * FROM (
                SELECT Id AS id, 0 AS fid, Addresser AS addresser, File0Name AS fileName, File0Size AS fileSize FROM WebOA_Affair
                UNION ALL SELECT Id AS id, 1 AS fid, Addresser AS addresser, File1Name AS fileName, File1Size AS fileSize FROM WebOA_Affair
                UNION ALL SELECT Id AS id, 2 AS fid, Addresser AS addresser, File2Name AS fileName, File2Size AS fileSize FROM WebOA_Affair
                UNION ALL SELECT Id AS id, 3 AS fid, Addresser AS addresser, File3Name AS fileName, File3Size AS fileSize FROM WebOA_Affair
                UNION ALL SELECT Id AS id, 4 AS fid, Addresser AS addresser, File4Name AS fileName, File4Size AS fileSize FROM WebOA_Affair
                UNION ALL SELECT Id AS id, 5 AS fid, Addresser AS addresser, File5Name AS fileName, File5Size AS fileSize FROM WebOA_Affair
                UNION ALL SELECT Id AS id, 6 AS fid, Addresser AS addresser, File6Name AS fileName, File6Size AS fileSize FROM WebOA_Affair
                UNION ALL SELECT Id AS id, 7 AS fid, Addresser AS addresser, File7Name AS fileName, File7Size AS fileSize FROM WebOA_Affair
                UNION ALL SELECT Id AS id, 8 AS fid, Addresser AS addresser, File8Name AS fileName, File8Size AS fileSize FROM WebOA_Affair
                UNION ALL SELECT Id AS id, 9 AS fid, Addresser AS addresser, File9Name AS fileName, File9Size AS fileSize FROM WebOA_Affair
            ) f WHERE id = @Id AND addresser = @UserName AND fileName IS NOT NULL ORDER BY fid">
            <SelectParameters>
                <asp:ControlParameter ControlID="ddlSubject" Name="Id" PropertyName="SelectedValue" Type="Int32" />
                <asp:ControlParameter ControlID="UserName" Name="UserName" PropertyName="Value" />
            </SelectParameters>
        </asp:SqlDataSource>
        <dl class="dl form_bar">
            <dt>公文：
                <asp:DropDownList ID="ddlSubject" runat="server" CssClass="border" AutoPostBack="True" OnInit="ddlSubject_Init" OnSelectedIndexChanged="ddlSubjectSelectedIndexChanged"
                    DataTextField="Subject" DataValueField="Id" DataSource='<%# WebOA.Lib.Query("SELECT Id, Subject FROM WebOA_Affair WHERE Addresser = @User AND Subject LIKE @Keyword ORDER BY Id DESC", WebOA.Lib.Param("@User", User.Identity.Name), WebOA.Lib.Param("@Keyword", "%" + tbxKeyword.Text.Trim() + "%")) %>' />
            </dt>
            <dd>
                <asp:TextBox ID="tbxKeyword" runat="server" CssClass="border"></asp:TextBox>
                <asp:Button ID="btnSearch" runat="server" Text="搜索" OnClick="btnSearch_Click" />
            </dd>
        </dl>
        <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" DataSourceID="SqlDataSource1" OnRowDataBound="GridView1_RowDataBound"
            Width="100%" PageSize="15" AllowPaging="True" CssClass="grid" RowStyle-CssClass="grid_body" EmptyDataText="没有文件">
            <Columns>
                <asp:BoundField DataField="fileName" HeaderText="文件名" />
                <asp:BoundField DataField="fileSize" HeaderText="大小(字节)" ItemStyle-Width="80px" />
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

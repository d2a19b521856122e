/*
 * Builds the administration page for one approval workflow's steps, which are all rows of
 * WebOA_AffairKind whose Code begins with the workflow's code. A workflow picker lists the
 * top-level rows (ParentId = 0) that pass a condition built from the user's name. Its
 * SelectedValue feeds the step grid's query, the target-node lists and the select parameters
 * behind the form and report editors. The step editor is a FormView that starts in insert mode,
 * collects its fields by key and writes them through sdsFlow, with the page's handlers attached to
 * its insert, update and delete events. Two more FormViews, built hidden, edit the workflow row's
 * form template and report template. FrameworkInitialize must set the string-resource pointer
 * before the control tree is built, because the head markup and parts of the step form are read
 * from that resource.
 */
namespace ASP {
    using System;
    using System.Collections.Specialized;
    using System.Data;
    using System.Globalization;
    using System.Web;
    using System.Web.Caching;
    using System.Web.DynamicData;
    using System.Web.Hosting;
    using System.Web.Security;
    using System.Web.Profile;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Drawing;
    using System.Collections.Generic;
    using System.Linq;
    using System.Collections.Specialized;
    using System.Data;
    using System.Data.SqlClient;
    using System.Web;
    using System.Web.Configuration;
    using System.Linq;
    using System.Web.Script.Serialization;
    using WebOA;
    using WebOA.App.OA.Affair.Adm;
    using System.Web.ApplicationServices;
    
    
    /// <summary>
    /// Page class for ~/App/OA/Affair/Adm/Flow.aspx. It assigns control fields such as ddlKind,
    /// GridView1 and fmvFlow and attaches handlers that it does not declare itself, so they belong
    /// to its base class Flow. IRequiresSessionState makes ASP.NET load read-write session state
    /// for each request.
    /// </summary>
    public class app_oa_affair_adm_flow_aspx : WebOA.App.OA.Affair.Adm.Flow, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// Becomes true once the first instance has read the string resource and file dependencies
        /// into the two static fields below. Being static, it is shared by every request in the
        /// application domain, so the constructor's if block does its work once and later instances
        /// reuse the result.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Handle to the page's stored string resource, read once and then shared.
        /// FrameworkInitialize passes it to SetStringResourcePointer so that
        /// WriteUTF8ResourceString and CreateResourceBasedLiteralControl can cut text out of it by
        /// offset and length.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// Wrapped dependency list that holds only this page's own .aspx file. Each instance
        /// registers it in FrameworkInitialize, which ties the page to that file.
        /// </summary>
        private static object @__fileDependencies;
        
        /// <summary>
        /// Sets the app-relative path on every new instance. Only while __initialized is false does
        /// it read the string resource and wrap the single file dependency. Every later instance
        /// skips the block and uses the static values left by the first one.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public app_oa_affair_adm_flow_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/App/OA/Affair/Adm/Flow.aspx";
            if ((global::ASP.app_oa_affair_adm_flow_aspx.@__initialized == false)) {
                global::ASP.app_oa_affair_adm_flow_aspx.@__stringResource = this.ReadStringResource();
                // There is one dependency only: the page's own .aspx file, named by the same
                // app-relative path that is set on the instance above.
                dependencies = new string [1];
                dependencies[0] = "~/App/OA/Affair/Adm/Flow.aspx";
                global::ASP.app_oa_affair_adm_flow_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.app_oa_affair_adm_flow_aspx.@__initialized = true;
            }
        }
        
        /// <summary>
        /// Typed access to the request's profile. The explicit cast expects Context.Profile to be a
        /// System.Web.Profile.DefaultProfile and throws InvalidCastException for any other profile
        /// type.
        /// </summary>
        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// Typed access to the running HttpApplication as global_asax, the class ASP.NET builds
        /// from the application's Global.asax. The cast fails at run time if the application object
        /// is of another type.
        /// </summary>
        protected global::global_asax ApplicationInstance {
            get {
                return ((global::global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        /// <summary>
        /// Creates an empty HtmlTitle. It becomes child 0 of the head, which is the index that
        /// __Render__control2 renders first.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTitle @__BuildControl__control3() {
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTitle();
            return @__ctrl;
        }
        
        /// <summary>
        /// Stylesheet link. From the page's folder ~/App/OA/Affair/Adm/, four '../' steps climb
        /// through Adm, Affair, OA and App to the site root, so the file loads from
        /// ~/content/weboa.min.css. Moving the page to another folder depth would change where this
        /// relative path points.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlLink @__BuildControl__control4() {
            System.Web.UI.HtmlControls.HtmlLink @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlLink();
            @__ctrl.Attributes.Add("rel", "stylesheet");
            @__ctrl.Attributes.Add("type", "text/css");
            @__ctrl.Href = "../../../../content/weboa.min.css";
            return @__ctrl;
        }
        
        /// <summary>
        /// Assembles the head: the title is added first, the link second, and then a render
        /// delegate replaces the default child rendering. The delegate renders Controls[0] and
        /// Controls[1] by position, so adding or reordering children here must be matched in
        /// __Render__control2.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlHead @__BuildControl__control2() {
            System.Web.UI.HtmlControls.HtmlHead @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlHead("head");
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control3();
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.HtmlControls.HtmlLink @__ctrl2;
            @__ctrl2 = this.@__BuildControl__control4();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control2));
            return @__ctrl;
        }
        
        /// <summary>
        /// Renders the head contents in a fixed order: the title and the stylesheet by index, then
        /// the jQuery and UEditor config script tags, then a time-based suffix for the config
        /// script URL, and finally the rest of the head markup kept in the string resource.
        /// </summary>
        private void @__Render__control2(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            parameterContainer.Controls[0].RenderControl(@__w);
            parameterContainer.Controls[1].RenderControl(@__w);
            // Both script paths climb to the site root with four '../' steps, like the stylesheet
            // link. The written text stops inside the src attribute of the UEditor config tag, so
            // the next two writes continue that same attribute value.
            @__w.Write("\r\n    <script type=\"text/javascript\" src=\"../../../../Scripts/jquery-1.min.js\"" +
                    "></script>\r\n    <script type=\"text/javascript\" src=\"../../../../Plugins/uEditor/u" +
                    "editor.config.js");
            // Appends '?' and the current millisecond as three digits; a request at 10:15:30.047
            // writes 'ueditor.config.js?047'. The URL therefore changes between most requests,
            // which makes reuse of a browser-cached copy less likely. The value repeats every 1000
            // ms, so it is not unique per request.
            @__w.Write(("?" + DateTime.Now.ToString("fff")));
            // Writes a fixed slice of the stored string resource, found by offset and length, as
            // UTF-8. This relies on SetStringResourcePointer having run in FrameworkInitialize
            // before rendering starts.
            this.WriteUTF8ResourceString(@__w, 214886, 1761, true);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ControlParameter @__BuildControl__control6() {
            System.Web.UI.WebControls.ControlParameter @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ControlParameter();
            @__ctrl.Name = "Kind";
            @__ctrl.ControlID = "ddlKind";
            @__ctrl.PropertyName = "SelectedValue";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ControlParameter @__BuildControl__control7() {
            System.Web.UI.WebControls.ControlParameter @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ControlParameter();
            @__ctrl.Name = "Name";
            @__ctrl.ControlID = "tbxKeyword";
            @__ctrl.PropertyName = "Text";
            @__ctrl.ConvertEmptyStringToNull = false;
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control5(System.Web.UI.WebControls.ParameterCollection @__ctrl) {
            System.Web.UI.WebControls.ControlParameter @__parameter1;
            @__parameter1 = this.@__BuildControl__control6();
            @__ctrl.Add(@__parameter1);
            System.Web.UI.WebControls.ControlParameter @__parameter2;
            @__parameter2 = this.@__BuildControl__control7();
            @__ctrl.Add(@__parameter2);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Parameter @__BuildControl__control9() {
            System.Web.UI.WebControls.Parameter @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Parameter();
            @__ctrl.Name = "original_Id";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control8(System.Web.UI.WebControls.ParameterCollection @__ctrl) {
            System.Web.UI.WebControls.Parameter @__parameter1;
            @__parameter1 = this.@__BuildControl__control9();
            @__ctrl.Add(@__parameter1);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.SqlDataSource @__BuildControlSqlDataSource1() {
            System.Web.UI.WebControls.SqlDataSource @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.SqlDataSource();
            this.SqlDataSource1 = @__ctrl;
            @__ctrl.ID = "SqlDataSource1";
            // targetText turns the comma list in Target into names. For Target '0102,0103,9999',
            // each row whose code sits between commas in ',0102,0103,9999,' adds ',Name'. FOR XML
            // PATH('') joins those pieces, STUFF drops the leading comma, and because ',9999,' is
            // found, ',*传阅【流程结束】' is appended. If no row matches, the join is NULL, so the whole
            // concatenation is NULL and ISNULL shows '*转到下一节点' instead.
            @__ctrl.SelectCommand = "SELECT Code, OrderNo, Name, Censor, RuleWrite, RuleWriteText, Priority, Target, " +
                "CONVERT(bit,ISNULL(Total,0)) AS Total, CONVERT(bit,ISNULL(RuleRead,0)) AS RuleRe" +
                "ad, RuleModify, CONVERT(bit,ISNULL(RuleModifyText,0)) AS RuleModifyText,Memo, ta" +
                "rgetText=ISNULL(STUFF((select \',\'+Name from WebOA_AffairKind where \',\' + my.Tar" +
                "get + \',\' LIKE \'%,\' + code + \',%\' for XML path(\'\')),1,1,\'\') + (CASE WHEN CHARI" +
                "NDEX(\',9999,\', \',\' + my.Target + \',\') = 0 THEN \'\' ELSE \',*传阅【流程结束】\' END" +
                "), \'*转到下一节点\') FROM WebOA_AffairKind  my WHERE Code LIKE @Kind + \'%\' AND N" +
                "ame LIKE \'%\' + @Name + \'%\' ORDER BY OrderNo,Code";
            // Old values of key fields are passed under the original_ prefix, so a key named Id
            // arrives as @original_Id; that is why the delete parameter below has that name.
            @__ctrl.OldValuesParameterFormatString = "original_{0}";
            // The select still runs when @Kind is NULL instead of being cancelled. The query then
            // returns no rows, so the grid binds to an empty result rather than skipping the
            // select.
            @__ctrl.CancelSelectOnNullParameter = false;
            this.@__BuildControl__control5(@__ctrl.SelectParameters);
            this.@__BuildControl__control8(@__ctrl.DeleteParameters);
            // Connection string from the ConnWebOA entry of the connectionStrings configuration
            // section. sdsFlow, sdsForm and sdsReport read the same entry, so all four sources
            // work on one database.
            @__ctrl.ConnectionString = System.Convert.ToString(System.Web.Compilation.ConnectionStringsExpressionBuilder.GetConnectionString("ConnWebOA"), System.Globalization.CultureInfo.CurrentCulture);
            // Removing the handler before adding it means SqlDataSource1_Selected is attached
            // exactly once; on this freshly created control the removal finds nothing. Every
            // handler on this page is attached with the same remove-then-add pair.
            @__ctrl.Selected -= new SqlDataSourceStatusEventHandler(this.SqlDataSource1_Selected);
            @__ctrl.Selected += new SqlDataSourceStatusEventHandler(this.SqlDataSource1_Selected);
            return @__ctrl;
        }
        
        /// <summary>
        /// Workflow picker: each item shows Name and carries Code as its value. The grid, the two
        /// target lists, the form and report sources and the three toolbar links all read its
        /// SelectedValue, so this one control decides which workflow the whole page works on.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.DropDownList @__BuildControlddlKind() {
            System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.DropDownList();
            this.ddlKind = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "ddlKind";
            // AutoPostBack posts the form as soon as the selection changes. On that round trip the
            // grid's @Kind, the @Code of sdsForm and sdsReport, and the target lists all see the
            // new code.
            @__ctrl.AutoPostBack = true;
            @__ctrl.DataTextField = "Name";
            @__ctrl.DataValueField = "Code";
            // Bound rows are appended after the items already in the list instead of replacing
            // them. No static items are declared for this list.
            @__ctrl.AppendDataBoundItems = true;
            @__ctrl.CssClass = "border";
            @__ctrl.DataBinding += this.@__DataBindingddlKind;
            return @__ctrl;
        }
        
        /// <summary>
        /// Supplies ddlKind's rows at bind time from WebOA.Lib.GetTable. It takes rows with
        /// ParentId = 0, limits them further by the text Web.Lib.MyRule returns for 'RuleManage',
        /// the user's name and 1, and sorts by Name. That text is pasted in after 'AND', so it has
        /// to be a complete SQL boolean condition or the query fails.
        /// </summary>
        public void @__DataBindingddlKind(object sender, System.EventArgs e) {
            System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = ((System.Web.UI.WebControls.DropDownList)(sender));
            global::WebOA.App.OA.Affair.Adm.Flow Container;
            Container = ((global::WebOA.App.OA.Affair.Adm.Flow)(@__ctrl.BindingContainer));
            @__ctrl.DataSource = global::WebOA.Lib.GetTable(("SELECT Code,Name FROM WebOA_AffairKind WHERE ParentId = 0 AND " + global::Web.Lib.MyRule("RuleManage", this.User.Identity.Name, 1) + "  ORDER BY Name"));
        }
        
        /// <summary>
        /// Label beside the workflow picker. Neither building it nor any binding in this class sets
        /// its text.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControllblTotal() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblTotal = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lblTotal";
            return @__ctrl;
        }
        
        /// <summary>
        /// 'New node' link. CausesValidation is off, so the required-name check in the step form
        /// cannot stop the click. The Command event goes to lbtNewNode_Command, and the link's
        /// visibility is decided when it binds.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.LinkButton @__BuildControllbtNewNode() {
            System.Web.UI.WebControls.LinkButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.LinkButton();
            this.lbtNewNode = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lbtNewNode";
            @__ctrl.CausesValidation = false;
            @__ctrl.CssClass = "noPrint";
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("新建节点"));
            @__ctrl.DataBinding += this.@__DataBindinglbtNewNode;
            @__ctrl.Command -= new System.Web.UI.WebControls.CommandEventHandler(this.lbtNewNode_Command);
            @__ctrl.Command += new System.Web.UI.WebControls.CommandEventHandler(this.lbtNewNode_Command);
            return @__ctrl;
        }
        
        /// <summary>
        /// Shows the link only while ddlKind has a value. The check runs when the link binds, so a
        /// change in ddlKind takes effect only after the next DataBind that reaches this control.
        /// </summary>
        public void @__DataBindinglbtNewNode(object sender, System.EventArgs e) {
            System.Web.UI.WebControls.LinkButton @__ctrl;
            @__ctrl = ((System.Web.UI.WebControls.LinkButton)(sender));
            global::WebOA.App.OA.Affair.Adm.Flow Container;
            Container = ((global::WebOA.App.OA.Affair.Adm.Flow)(@__ctrl.BindingContainer));
            @__ctrl.Visible = (this.ddlKind.SelectedValue != "");
        }
        
        /// <summary>
        /// 'Set form' link that raises lbtSetForm_Command without validation. The form-template
        /// editor on this page is fmvForm, which is built hidden.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.LinkButton @__BuildControllbtSetForm() {
            System.Web.UI.WebControls.LinkButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.LinkButton();
            this.lbtSetForm = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lbtSetForm";
            @__ctrl.CausesValidation = false;
            @__ctrl.CssClass = "noPrint";
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("设置表单"));
            @__ctrl.DataBinding += this.@__DataBindinglbtSetForm;
            @__ctrl.Command -= new System.Web.UI.WebControls.CommandEventHandler(this.lbtSetForm_Command);
            @__ctrl.Command += new System.Web.UI.WebControls.CommandEventHandler(this.lbtSetForm_Command);
            return @__ctrl;
        }
        
        /// <summary>
        /// Hidden when no workflow is chosen. sdsForm selects by ddlKind's value, and an empty
        /// value would leave it nothing to select.
        /// </summary>
        public void @__DataBindinglbtSetForm(object sender, System.EventArgs e) {
            System.Web.UI.WebControls.LinkButton @__ctrl;
            @__ctrl = ((System.Web.UI.WebControls.LinkButton)(sender));
            global::WebOA.App.OA.Affair.Adm.Flow Container;
            Container = ((global::WebOA.App.OA.Affair.Adm.Flow)(@__ctrl.BindingContainer));
            @__ctrl.Visible = (this.ddlKind.SelectedValue != "");
        }
        
        /// <summary>
        /// 'Set report' link. The field is named LinkSetReport while its handler is
        /// lbtSetReport_Command. Like the other two toolbar links, it skips validation.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.LinkButton @__BuildControlLinkSetReport() {
            System.Web.UI.WebControls.LinkButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.LinkButton();
            this.LinkSetReport = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "LinkSetReport";
            @__ctrl.CausesValidation = false;
            @__ctrl.CssClass = "noPrint";
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("设置报表"));
            @__ctrl.DataBinding += this.@__DataBindingLinkSetReport;
            @__ctrl.Command -= new System.Web.UI.WebControls.CommandEventHandler(this.lbtSetReport_Command);
            @__ctrl.Command += new System.Web.UI.WebControls.CommandEventHandler(this.lbtSetReport_Command);
            return @__ctrl;
        }
        
        /// <summary>
        /// Uses the same visibility rule as the other two links; sdsReport also selects by
        /// ddlKind's value.
        /// </summary>
        public void @__DataBindingLinkSetReport(object sender, System.EventArgs e) {
            System.Web.UI.WebControls.LinkButton @__ctrl;
            @__ctrl = ((System.Web.UI.WebControls.LinkButton)(sender));
            global::WebOA.App.OA.Affair.Adm.Flow Container;
            Container = ((global::WebOA.App.OA.Affair.Adm.Flow)(@__ctrl.BindingContainer));
            @__ctrl.Visible = (this.ddlKind.SelectedValue != "");
        }
        
        /// <summary>
        /// Caption 'node name:' for the search box; its tooltip reads 'search condition: node
        /// name'.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControllblKeyword() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblKeyword = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lblKeyword";
            @__ctrl.Text = "节点名称：";
            @__ctrl.ToolTip = "查询条件：节点名称";
            @__ctrl.CssClass = "noPrint";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControltbxKeyword() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.tbxKeyword = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "tbxKeyword";
            @__ctrl.CssClass = "border noPrint";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Button @__BuildControlbtnSearch() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.btnSearch = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "btnSearch";
            @__ctrl.Text = "搜索";
            @__ctrl.CssClass = "noPrint";
            return @__ctrl;
        }
        
        /// <summary>
        /// Print link placed in the grid's pager template. The client script prints the window and
        /// returns false, so the click never posts back.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.LinkButton @__BuildControl__control11() {
            System.Web.UI.WebControls.LinkButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.LinkButton();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lbtPrint";
            @__ctrl.Text = "打印列表";
            @__ctrl.OnClientClick = "window.print();return false;";
            return @__ctrl;
        }
        
        /// <summary>
        /// Pager template body: the print link between two whitespace literals.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control10(System.Web.UI.Control @__ctrl) {
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                "));
            System.Web.UI.WebControls.LinkButton @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control11();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n            "));
        }
        
        /// <summary>
        /// Order-number label for each grid row, bound to OrderNo.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControl__control15() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "Label2";
            @__ctrl.DataBinding += this.@__DataBinding__control15;
            return @__ctrl;
        }
        
        /// <summary>
        /// Puts OrderNo into the label for the current row. The GetDataItem check skips the Eval
        /// when no data item is current, so the text is left empty instead of an exception being
        /// thrown. Most binding handlers below use the same guard.
        /// </summary>
        public void @__DataBinding__control15(object sender, System.EventArgs e) {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = ((System.Web.UI.WebControls.Label)(sender));
            System.Web.UI.IDataItemContainer Container;
            Container = ((System.Web.UI.IDataItemContainer)(@__ctrl.BindingContainer));
            if ((this.Page.GetDataItem() != null)) {
                @__ctrl.Text = System.Convert.ToString(this.Eval("OrderNo"), System.Globalization.CultureInfo.CurrentCulture);
            }
        }
        
        /// <summary>
        /// Item template body for the order-number column: whitespace, the label, whitespace.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control14(System.Web.UI.Control @__ctrl) {
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                        "));
            System.Web.UI.WebControls.Label @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control15();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                    "));
        }
        
        /// <summary>
        /// Extractor paired with the order-number template. When the grid gathers row values, it
        /// returns the label's text under OrderNo. If the label cannot be found, the dictionary
        /// comes back empty.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public System.Collections.Specialized.IOrderedDictionary @__ExtractValues__control14(System.Web.UI.Control @__container) {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = ((System.Web.UI.WebControls.Label)(@__container.FindControl("Label2")));
            System.Collections.Specialized.OrderedDictionary extractedValues;
            extractedValues = new System.Collections.Specialized.OrderedDictionary();
            if ((@__ctrl != null)) {
                extractedValues["OrderNo"] = @__ctrl.Text;
            }
            return extractedValues;
        }
        
        /// <summary>
        /// Order-number cells are 60 pixels wide.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control16(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(60, System.Web.UI.WebControls.UnitType.Pixel);
        }
        
        /// <summary>
        /// Order-number column, header 'execution order', sorted on OrderNo.
        /// CompiledBindableTemplateBuilder pairs the build method with the extractor, so values can
        /// flow both into and out of the template.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TemplateField @__BuildControl__control13() {
            System.Web.UI.WebControls.TemplateField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TemplateField();
            @__ctrl.ItemTemplate = new System.Web.UI.CompiledBindableTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control14), new System.Web.UI.ExtractTemplateValuesMethod(this.@__ExtractValues__control14));
            @__ctrl.HeaderText = "执行序号";
            @__ctrl.SortExpression = "OrderNo";
            this.@__BuildControl__control16(@__ctrl.ItemStyle);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control18(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.Font.Bold = true;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control19(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.Font.Bold = false;
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(60, System.Web.UI.WebControls.UnitType.Pixel);
        }
        
        /// <summary>
        /// Step-code column, bound directly to Code and sortable by it. The header is bold and the
        /// 60-pixel cells are normal weight.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.BoundField @__BuildControl__control17() {
            System.Web.UI.WebControls.BoundField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.BoundField();
            @__ctrl.DataField = "Code";
            @__ctrl.HeaderText = "节点代码";
            @__ctrl.SortExpression = "Code";
            this.@__BuildControl__control18(@__ctrl.HeaderStyle);
            this.@__BuildControl__control19(@__ctrl.ItemStyle);
            return @__ctrl;
        }
        
        /// <summary>
        /// Name label for each grid row.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControl__control22() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lblName";
            @__ctrl.DataBinding += this.@__DataBinding__control22;
            return @__ctrl;
        }
        
        /// <summary>
        /// Puts Name into the label, with the same no-data-item guard as the order label.
        /// </summary>
        public void @__DataBinding__control22(object sender, System.EventArgs e) {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = ((System.Web.UI.WebControls.Label)(sender));
            System.Web.UI.IDataItemContainer Container;
            Container = ((System.Web.UI.IDataItemContainer)(@__ctrl.BindingContainer));
            if ((this.Page.GetDataItem() != null)) {
                @__ctrl.Text = System.Convert.ToString(this.Eval("Name"), System.Globalization.CultureInfo.CurrentCulture);
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control21(System.Web.UI.Control @__ctrl) {
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                        "));
            System.Web.UI.WebControls.Label @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control22();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                    "));
        }
        
        /// <summary>
        /// Returns the label's text under the key Name for two-way binding.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public System.Collections.Specialized.IOrderedDictionary @__ExtractValues__control21(System.Web.UI.Control @__container) {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = ((System.Web.UI.WebControls.Label)(@__container.FindControl("lblName")));
            System.Collections.Specialized.OrderedDictionary extractedValues;
            extractedValues = new System.Collections.Specialized.OrderedDictionary();
            if ((@__ctrl != null)) {
                extractedValues["Name"] = @__ctrl.Text;
            }
            return extractedValues;
        }
        
        /// <summary>
        /// Node-name column, header 'node name', sorted on Name, with no fixed width.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TemplateField @__BuildControl__control20() {
            System.Web.UI.WebControls.TemplateField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TemplateField();
            @__ctrl.ItemTemplate = new System.Web.UI.CompiledBindableTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control21), new System.Web.UI.ExtractTemplateValuesMethod(this.@__ExtractValues__control21));
            @__ctrl.HeaderText = "节点名称";
            @__ctrl.SortExpression = "Name";
            return @__ctrl;
        }
        
        /// <summary>
        /// Shows the handler names in a read-only, borderless text box at 99% of the cell. Being
        /// single-line, the box cuts long text off at the cell edge; the tooltip set at bind time
        /// holds the full value.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControl__control25() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "tbxRuleWriteText";
            @__ctrl.CssClass = "noborder";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(99, System.Web.UI.WebControls.UnitType.Percentage);
            @__ctrl.ReadOnly = true;
            @__ctrl.DataBinding += this.@__DataBinding__control25;
            return @__ctrl;
        }
        
        /// <summary>
        /// Sets both Text and ToolTip from RuleWriteText, so hovering over the box shows the whole
        /// handler list.
        /// </summary>
        public void @__DataBinding__control25(object sender, System.EventArgs e) {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = ((System.Web.UI.WebControls.TextBox)(sender));
            System.Web.UI.IDataItemContainer Container;
            Container = ((System.Web.UI.IDataItemContainer)(@__ctrl.BindingContainer));
            if ((this.Page.GetDataItem() != null)) {
                @__ctrl.Text = System.Convert.ToString(this.Eval("RuleWriteText"), System.Globalization.CultureInfo.CurrentCulture);
                @__ctrl.ToolTip = System.Convert.ToString(this.Eval("RuleWriteText"), System.Globalization.CultureInfo.CurrentCulture);
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control24(System.Web.UI.Control @__ctrl) {
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                        "));
            System.Web.UI.WebControls.TextBox @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control25();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                    "));
        }
        
        /// <summary>
        /// Both lines write the key RuleWriteText. The second one, from ToolTip, replaces the
        /// first; binding sets both from the same field, so they hold the same text.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public System.Collections.Specialized.IOrderedDictionary @__ExtractValues__control24(System.Web.UI.Control @__container) {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = ((System.Web.UI.WebControls.TextBox)(@__container.FindControl("tbxRuleWriteText")));
            System.Collections.Specialized.OrderedDictionary extractedValues;
            extractedValues = new System.Collections.Specialized.OrderedDictionary();
            if ((@__ctrl != null)) {
                extractedValues["RuleWriteText"] = @__ctrl.Text;
                extractedValues["RuleWriteText"] = @__ctrl.ToolTip;
            }
            return extractedValues;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control26(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(160, System.Web.UI.WebControls.UnitType.Pixel);
        }
        
        /// <summary>
        /// Handler column, header 'handlers', sorted on RuleWriteText, 160 pixels wide.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TemplateField @__BuildControl__control23() {
            System.Web.UI.WebControls.TemplateField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TemplateField();
            @__ctrl.ItemTemplate = new System.Web.UI.CompiledBindableTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control24), new System.Web.UI.ExtractTemplateValuesMethod(this.@__ExtractValues__control24));
            @__ctrl.HeaderText = "办理人员";
            @__ctrl.SortExpression = "RuleWriteText";
            this.@__BuildControl__control26(@__ctrl.ItemStyle);
            return @__ctrl;
        }
        
        /// <summary>
        /// Flow-mode item with value 0, 'sequential'. These values must match what Priority holds,
        /// because the list box below selects by value.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control31() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "0";
            @__ctrl.Text = "顺序执行";
            return @__ctrl;
        }
        
        /// <summary>
        /// Flow-mode item with value 1, 'jump'.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control32() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "1";
            @__ctrl.Text = "跳转执行";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control30(System.Web.UI.WebControls.ListItemCollection @__ctrl) {
            System.Web.UI.WebControls.ListItem @__item1;
            @__item1 = this.@__BuildControl__control31();
            @__ctrl.Add(@__item1);
            System.Web.UI.WebControls.ListItem @__item2;
            @__item2 = this.@__BuildControl__control32();
            @__ctrl.Add(@__item2);
        }
        
        /// <summary>
        /// Disabled one-row list box that shows the row's flow mode as read-only. Users see the
        /// selected item's text but cannot change it in the grid.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListBox @__BuildControl__control29() {
            System.Web.UI.WebControls.ListBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListBox();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lbxPriority";
            @__ctrl.CssClass = "border";
            @__ctrl.Enabled = false;
            @__ctrl.Rows = 1;
            this.@__BuildControl__control30(@__ctrl.Items);
            @__ctrl.DataBinding += this.@__DataBinding__control29;
            return @__ctrl;
        }
        
        /// <summary>
        /// Selects the item whose value equals Priority, which must be '0' or '1'. ListControl's
        /// SelectedValue setter throws when no item matches, and a NULL Priority converts to the
        /// empty string, which matches no item.
        /// </summary>
        public void @__DataBinding__control29(object sender, System.EventArgs e) {
            System.Web.UI.WebControls.ListBox @__ctrl;
            @__ctrl = ((System.Web.UI.WebControls.ListBox)(sender));
            System.Web.UI.IDataItemContainer Container;
            Container = ((System.Web.UI.IDataItemContainer)(@__ctrl.BindingContainer));
            if ((this.Page.GetDataItem() != null)) {
                @__ctrl.SelectedValue = System.Convert.ToString(this.Eval("Priority"), System.Globalization.CultureInfo.CurrentCulture);
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control28(System.Web.UI.Control @__ctrl) {
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                        "));
            System.Web.UI.WebControls.ListBox @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control29();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                    "));
        }
        
        /// <summary>
        /// Returns the selected flow mode under Priority.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public System.Collections.Specialized.IOrderedDictionary @__ExtractValues__control28(System.Web.UI.Control @__container) {
            System.Web.UI.WebControls.ListBox @__ctrl;
            @__ctrl = ((System.Web.UI.WebControls.ListBox)(@__container.FindControl("lbxPriority")));
            System.Collections.Specialized.OrderedDictionary extractedValues;
            extractedValues = new System.Collections.Specialized.OrderedDictionary();
            if ((@__ctrl != null)) {
                extractedValues["Priority"] = @__ctrl.SelectedValue;
            }
            return extractedValues;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control33(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(70, System.Web.UI.WebControls.UnitType.Pixel);
        }
        
        /// <summary>
        /// Flow-mode column, header 'flow mode', sorted on Priority, 70 pixels wide.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TemplateField @__BuildControl__control27() {
            System.Web.UI.WebControls.TemplateField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TemplateField();
            @__ctrl.ItemTemplate = new System.Web.UI.CompiledBindableTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control28), new System.Web.UI.ExtractTemplateValuesMethod(this.@__ExtractValues__control28));
            @__ctrl.HeaderText = "流转方式";
            @__ctrl.SortExpression = "Priority";
            this.@__BuildControl__control33(@__ctrl.ItemStyle);
            return @__ctrl;
        }
        
        /// <summary>
        /// Label for the target-node names built by SqlDataSource1's targetText expression.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControl__control36() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lblTargetText";
            @__ctrl.DataBinding += this.@__DataBinding__control36;
            return @__ctrl;
        }
        
        /// <summary>
        /// Shows targetText, which the query has already joined into names, so no lookup happens
        /// per row.
        /// </summary>
        public void @__DataBinding__control36(object sender, System.EventArgs e) {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = ((System.Web.UI.WebControls.Label)(sender));
            System.Web.UI.IDataItemContainer Container;
            Container = ((System.Web.UI.IDataItemContainer)(@__ctrl.BindingContainer));
            if ((this.Page.GetDataItem() != null)) {
                @__ctrl.Text = System.Convert.ToString(this.Eval("targetText"), System.Globalization.CultureInfo.CurrentCulture);
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control35(System.Web.UI.Control @__ctrl) {
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                        "));
            System.Web.UI.WebControls.Label @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control36();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                    "));
        }
        
        /// <summary>
        /// Returns the label text under targetText, a computed column with no table column of its
        /// own.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public System.Collections.Specialized.IOrderedDictionary @__ExtractValues__control35(System.Web.UI.Control @__container) {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = ((System.Web.UI.WebControls.Label)(@__container.FindControl("lblTargetText")));
            System.Collections.Specialized.OrderedDictionary extractedValues;
            extractedValues = new System.Collections.Specialized.OrderedDictionary();
            if ((@__ctrl != null)) {
                extractedValues["targetText"] = @__ctrl.Text;
            }
            return extractedValues;
        }
        
        /// <summary>
        /// Target column, header 'target nodes'. It shows targetText but sorts on the raw Target
        /// code list, so the order follows the code strings. For example, '0102,0105' sorts before
        /// '0103' because the comparison stops at the first differing character, '2' against '3'.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TemplateField @__BuildControl__control34() {
            System.Web.UI.WebControls.TemplateField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TemplateField();
            @__ctrl.ItemTemplate = new System.Web.UI.CompiledBindableTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control35), new System.Web.UI.ExtractTemplateValuesMethod(this.@__ExtractValues__control35));
            @__ctrl.HeaderText = "转到的节点";
            @__ctrl.SortExpression = "Target";
            return @__ctrl;
        }
        
        /// <summary>
        /// First attachment option: value -1, 'no attachments', preselected so that a list bound
        /// without a data item shows it. The seven options are -1 'none', 0 'allowed', 1
        /// 'required', and then 2 to 5 for that many attachments.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control41() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Selected = true;
            @__ctrl.Value = "-1";
            @__ctrl.Text = "不传附件";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control42() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "0";
            @__ctrl.Text = "可传附件";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control43() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "1";
            @__ctrl.Text = "必传附件";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control44() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "2";
            @__ctrl.Text = "传2个附件";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control45() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "3";
            @__ctrl.Text = "传3个附件";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control46() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "4";
            @__ctrl.Text = "传4个附件";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control47() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "5";
            @__ctrl.Text = "传5个附件";
            return @__ctrl;
        }
        
        /// <summary>
        /// Adds the seven attachment options in ascending value order, -1 through 5.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control40(System.Web.UI.WebControls.ListItemCollection @__ctrl) {
            System.Web.UI.WebControls.ListItem @__item1;
            @__item1 = this.@__BuildControl__control41();
            @__ctrl.Add(@__item1);
            System.Web.UI.WebControls.ListItem @__item2;
            @__item2 = this.@__BuildControl__control42();
            @__ctrl.Add(@__item2);
            System.Web.UI.WebControls.ListItem @__item3;
            @__item3 = this.@__BuildControl__control43();
            @__ctrl.Add(@__item3);
            System.Web.UI.WebControls.ListItem @__item4;
            @__item4 = this.@__BuildControl__control44();
            @__ctrl.Add(@__item4);
            System.Web.UI.WebControls.ListItem @__item5;
            @__item5 = this.@__BuildControl__control45();
            @__ctrl.Add(@__item5);
            System.Web.UI.WebControls.ListItem @__item6;
            @__item6 = this.@__BuildControl__control46();
            @__ctrl.Add(@__item6);
            System.Web.UI.WebControls.ListItem @__item7;
            @__item7 = this.@__BuildControl__control47();
            @__ctrl.Add(@__item7);
        }
        
        /// <summary>
        /// Disabled attachment-rule list for the column's edit template. It shows the rule without
        /// letting it be changed in the grid.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.DropDownList @__BuildControl__control39() {
            System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.DropDownList();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lbxRuleModify";
            @__ctrl.CssClass = "border";
            @__ctrl.Enabled = false;
            this.@__BuildControl__control40(@__ctrl.Items);
            @__ctrl.DataBinding += this.@__DataBinding__control39;
            return @__ctrl;
        }
        
        /// <summary>
        /// Selects RuleModify. As text, the value must be one of -1 to 5, or the SelectedValue
        /// setter throws.
        /// </summary>
        public void @__DataBinding__control39(object sender, System.EventArgs e) {
            System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = ((System.Web.UI.WebControls.DropDownList)(sender));
            System.Web.UI.IDataItemContainer Container;
            Container = ((System.Web.UI.IDataItemContainer)(@__ctrl.BindingContainer));
            if ((this.Page.GetDataItem() != null)) {
                @__ctrl.SelectedValue = System.Convert.ToString(this.Eval("RuleModify"), System.Globalization.CultureInfo.CurrentCulture);
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control38(System.Web.UI.Control @__ctrl) {
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                        "));
            System.Web.UI.WebControls.DropDownList @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control39();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                    "));
        }
        
        /// <summary>
        /// Returns the selected rule under RuleModify.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public System.Collections.Specialized.IOrderedDictionary @__ExtractValues__control38(System.Web.UI.Control @__container) {
            System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = ((System.Web.UI.WebControls.DropDownList)(@__container.FindControl("lbxRuleModify")));
            System.Collections.Specialized.OrderedDictionary extractedValues;
            extractedValues = new System.Collections.Specialized.OrderedDictionary();
            if ((@__ctrl != null)) {
                extractedValues["RuleModify"] = @__ctrl.SelectedValue;
            }
            return extractedValues;
        }
        
        /// <summary>
        /// New ListItem objects for the item template's list. Sharing item instances between two
        /// lists would also share their Selected state, so each list builds its own.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control51() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Selected = true;
            @__ctrl.Value = "-1";
            @__ctrl.Text = "不传附件";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control52() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "0";
            @__ctrl.Text = "可传附件";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control53() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "1";
            @__ctrl.Text = "必传附件";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control54() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "2";
            @__ctrl.Text = "传2个附件";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control55() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "3";
            @__ctrl.Text = "传3个附件";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control56() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "4";
            @__ctrl.Text = "传4个附件";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control57() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "5";
            @__ctrl.Text = "传5个附件";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control50(System.Web.UI.WebControls.ListItemCollection @__ctrl) {
            System.Web.UI.WebControls.ListItem @__item1;
            @__item1 = this.@__BuildControl__control51();
            @__ctrl.Add(@__item1);
            System.Web.UI.WebControls.ListItem @__item2;
            @__item2 = this.@__BuildControl__control52();
            @__ctrl.Add(@__item2);
            System.Web.UI.WebControls.ListItem @__item3;
            @__item3 = this.@__BuildControl__control53();
            @__ctrl.Add(@__item3);
            System.Web.UI.WebControls.ListItem @__item4;
            @__item4 = this.@__BuildControl__control54();
            @__ctrl.Add(@__item4);
            System.Web.UI.WebControls.ListItem @__item5;
            @__item5 = this.@__BuildControl__control55();
            @__ctrl.Add(@__item5);
            System.Web.UI.WebControls.ListItem @__item6;
            @__item6 = this.@__BuildControl__control56();
            @__ctrl.Add(@__item6);
            System.Web.UI.WebControls.ListItem @__item7;
            @__item7 = this.@__BuildControl__control57();
            @__ctrl.Add(@__item7);
        }
        
        /// <summary>
        /// Item-template copy of the attachment list, with the same id lbxRuleModify as the
        /// edit-template copy. A row creates only one of the two templates, so the two ids never
        /// meet in one naming container.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.DropDownList @__BuildControl__control49() {
            System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.DropDownList();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lbxRuleModify";
            @__ctrl.CssClass = "border";
            @__ctrl.Enabled = false;
            this.@__BuildControl__control50(@__ctrl.Items);
            @__ctrl.DataBinding += this.@__DataBinding__control49;
            return @__ctrl;
        }
        
        /// <summary>
        /// Same binding as the edit-template list: RuleModify, as text, must match one of the seven
        /// values.
        /// </summary>
        public void @__DataBinding__control49(object sender, System.EventArgs e) {
            System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = ((System.Web.UI.WebControls.DropDownList)(sender));
            System.Web.UI.IDataItemContainer Container;
            Container = ((System.Web.UI.IDataItemContainer)(@__ctrl.BindingContainer));
            if ((this.Page.GetDataItem() != null)) {
                @__ctrl.SelectedValue = System.Convert.ToString(this.Eval("RuleModify"), System.Globalization.CultureInfo.CurrentCulture);
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control48(System.Web.UI.Control @__ctrl) {
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                        "));
            System.Web.UI.WebControls.DropDownList @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control49();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                    "));
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public System.Collections.Specialized.IOrderedDictionary @__ExtractValues__control48(System.Web.UI.Control @__container) {
            System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = ((System.Web.UI.WebControls.DropDownList)(@__container.FindControl("lbxRuleModify")));
            System.Collections.Specialized.OrderedDictionary extractedValues;
            extractedValues = new System.Collections.Specialized.OrderedDictionary();
            if ((@__ctrl != null)) {
                extractedValues["RuleModify"] = @__ctrl.SelectedValue;
            }
            return extractedValues;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control58(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(70, System.Web.UI.WebControls.UnitType.Pixel);
        }
        
        /// <summary>
        /// Attachment column, header 'upload attachments', sorted on RuleModify, centred and 70
        /// pixels wide. It defines both an edit template and an item template; the grid uses the
        /// edit one only for a row that is in edit mode.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TemplateField @__BuildControl__control37() {
            System.Web.UI.WebControls.TemplateField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TemplateField();
            @__ctrl.EditItemTemplate = new System.Web.UI.CompiledBindableTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control38), new System.Web.UI.ExtractTemplateValuesMethod(this.@__ExtractValues__control38));
            @__ctrl.ItemTemplate = new System.Web.UI.CompiledBindableTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control48), new System.Web.UI.ExtractTemplateValuesMethod(this.@__ExtractValues__control48));
            @__ctrl.HeaderText = "上传附件";
            @__ctrl.SortExpression = "RuleModify";
            this.@__BuildControl__control58(@__ctrl.ItemStyle);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control60(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(30, System.Web.UI.WebControls.UnitType.Pixel);
        }
        
        /// <summary>
        /// Read-only checkbox column for RuleRead, header 'return'. CheckBoxField needs a boolean,
        /// which the grid query supplies by returning CONVERT(bit, ISNULL(RuleRead,0)); a NULL in
        /// the table therefore shows as unchecked.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.CheckBoxField @__BuildControl__control59() {
            System.Web.UI.WebControls.CheckBoxField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBoxField();
            @__ctrl.DataField = "RuleRead";
            @__ctrl.HeaderText = "返回";
            @__ctrl.SortExpression = "RuleRead";
            this.@__BuildControl__control60(@__ctrl.ItemStyle);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control62(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(30, System.Web.UI.WebControls.UnitType.Pixel);
        }
        
        /// <summary>
        /// Checkbox column for RuleModifyText, header 'print'. It relies on the same non-NULL bit
        /// conversion in the grid query.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.CheckBoxField @__BuildControl__control61() {
            System.Web.UI.WebControls.CheckBoxField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBoxField();
            @__ctrl.DataField = "RuleModifyText";
            @__ctrl.HeaderText = "打印";
            @__ctrl.SortExpression = "RuleModifyText";
            this.@__BuildControl__control62(@__ctrl.ItemStyle);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control64(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(30, System.Web.UI.WebControls.UnitType.Pixel);
        }
        
        /// <summary>
        /// Checkbox column for Total, header 'remind'. The query also converts this flag to a
        /// non-NULL bit.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.CheckBoxField @__BuildControl__control63() {
            System.Web.UI.WebControls.CheckBoxField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBoxField();
            @__ctrl.DataField = "Total";
            @__ctrl.HeaderText = "提醒";
            @__ctrl.SortExpression = "Total";
            this.@__BuildControl__control64(@__ctrl.ItemStyle);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control66(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(30, System.Web.UI.WebControls.UnitType.Pixel);
        }
        
        /// <summary>
        /// Checkbox column for Censor, header 'in effect'. Unlike the three flags before it, Censor
        /// is selected as stored, without the ISNULL-to-bit conversion.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.CheckBoxField @__BuildControl__control65() {
            System.Web.UI.WebControls.CheckBoxField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBoxField();
            @__ctrl.DataField = "Censor";
            @__ctrl.HeaderText = "生效";
            @__ctrl.SortExpression = "Censor";
            this.@__BuildControl__control66(@__ctrl.ItemStyle);
            return @__ctrl;
        }
        
        /// <summary>
        /// Per-row 'edit' link. CommandArgument is set to the row's Code at bind time, so
        /// lbtEdit_Command receives the clicked step's code as e.CommandArgument. Validation is
        /// skipped, so an empty step form cannot block the click.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.LinkButton @__BuildControl__control69() {
            System.Web.UI.WebControls.LinkButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.LinkButton();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lbtEdit";
            @__ctrl.CausesValidation = false;
            @__ctrl.Text = "修改";
            @__ctrl.DataBinding += this.@__DataBinding__control69;
            @__ctrl.Command -= new System.Web.UI.WebControls.CommandEventHandler(this.lbtEdit_Command);
            @__ctrl.Command += new System.Web.UI.WebControls.CommandEventHandler(this.lbtEdit_Command);
            return @__ctrl;
        }
        
        /// <summary>
        /// Puts the row's Code into CommandArgument. Command events carry it back on postback, so
        /// the handler needs no row index.
        /// </summary>
        public void @__DataBinding__control69(object sender, System.EventArgs e) {
            System.Web.UI.WebControls.LinkButton @__ctrl;
            @__ctrl = ((System.Web.UI.WebControls.LinkButton)(sender));
            System.Web.UI.IDataItemContainer Container;
            Container = ((System.Web.UI.IDataItemContainer)(@__ctrl.BindingContainer));
            if ((this.Page.GetDataItem() != null)) {
                @__ctrl.CommandArgument = System.Convert.ToString(this.Eval("Code"), System.Globalization.CultureInfo.CurrentCulture);
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control68(System.Web.UI.Control @__ctrl) {
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                        "));
            System.Web.UI.WebControls.LinkButton @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control69();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("                     \r\n                    "));
        }
        
        /// <summary>
        /// Returns CommandArgument under Code for two-way binding.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public System.Collections.Specialized.IOrderedDictionary @__ExtractValues__control68(System.Web.UI.Control @__container) {
            System.Web.UI.WebControls.LinkButton @__ctrl;
            @__ctrl = ((System.Web.UI.WebControls.LinkButton)(@__container.FindControl("lbtEdit")));
            System.Collections.Specialized.OrderedDictionary extractedValues;
            extractedValues = new System.Collections.Specialized.OrderedDictionary();
            if ((@__ctrl != null)) {
                extractedValues["Code"] = @__ctrl.CommandArgument;
            }
            return extractedValues;
        }
        
        /// <summary>
        /// Header cell of the edit column: normal weight, noPrint class.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control70(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.Font.Bold = false;
            @__ctrl.CssClass = "noPrint";
        }
        
        /// <summary>
        /// Edit cells: centred, 30 pixels wide, noPrint class.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control71(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(30, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.CssClass = "noPrint";
        }
        
        /// <summary>
        /// Management column with header text 'manage'. ShowHeader is false, so its header cell
        /// stays empty.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TemplateField @__BuildControl__control67() {
            System.Web.UI.WebControls.TemplateField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TemplateField();
            @__ctrl.ItemTemplate = new System.Web.UI.CompiledBindableTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control68), new System.Web.UI.ExtractTemplateValuesMethod(this.@__ExtractValues__control68));
            @__ctrl.HeaderText = "管理";
            @__ctrl.ShowHeader = false;
            this.@__BuildControl__control70(@__ctrl.HeaderStyle);
            this.@__BuildControl__control71(@__ctrl.ItemStyle);
            return @__ctrl;
        }
        
        /// <summary>
        /// Adds the twelve columns in display order: order number, code, name, handlers, flow mode,
        /// targets, attachment rule, the four flag checkboxes and the edit link. GridView renders
        /// columns in the order of this collection.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control12(System.Web.UI.WebControls.DataControlFieldCollection @__ctrl) {
            System.Web.UI.WebControls.TemplateField @__field1;
            @__field1 = this.@__BuildControl__control13();
            @__ctrl.Add(@__field1);
            System.Web.UI.WebControls.BoundField @__field2;
            @__field2 = this.@__BuildControl__control17();
            @__ctrl.Add(@__field2);
            System.Web.UI.WebControls.TemplateField @__field3;
            @__field3 = this.@__BuildControl__control20();
            @__ctrl.Add(@__field3);
            System.Web.UI.WebControls.TemplateField @__field4;
            @__field4 = this.@__BuildControl__control23();
            @__ctrl.Add(@__field4);
            System.Web.UI.WebControls.TemplateField @__field5;
            @__field5 = this.@__BuildControl__control27();
            @__ctrl.Add(@__field5);
            System.Web.UI.WebControls.TemplateField @__field6;
            @__field6 = this.@__BuildControl__control34();
            @__ctrl.Add(@__field6);
            System.Web.UI.WebControls.TemplateField @__field7;
            @__field7 = this.@__BuildControl__control37();
            @__ctrl.Add(@__field7);
            System.Web.UI.WebControls.CheckBoxField @__field8;
            @__field8 = this.@__BuildControl__control59();
            @__ctrl.Add(@__field8);
            System.Web.UI.WebControls.CheckBoxField @__field9;
            @__field9 = this.@__BuildControl__control61();
            @__ctrl.Add(@__field9);
            System.Web.UI.WebControls.CheckBoxField @__field10;
            @__field10 = this.@__BuildControl__control63();
            @__ctrl.Add(@__field10);
            System.Web.UI.WebControls.CheckBoxField @__field11;
            @__field11 = this.@__BuildControl__control65();
            @__ctrl.Add(@__field11);
            System.Web.UI.WebControls.TemplateField @__field12;
            @__field12 = this.@__BuildControl__control67();
            @__ctrl.Add(@__field12);
        }
        
        /// <summary>
        /// Alternating rows use the grid_even class.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control72(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.CssClass = "grid_even";
        }
        
        /// <summary>
        /// Edit, empty-data, footer and selected rows all use grid_foot.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control73(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.CssClass = "grid_foot";
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control74(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.CssClass = "grid_foot";
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control75(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.CssClass = "grid_foot";
        }
        
        /// <summary>
        /// Header row is bold with the class grid_head.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control76(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.Font.Bold = true;
            @__ctrl.CssClass = "grid_head";
        }
        
        /// <summary>
        /// Pager row is right-aligned and noPrint, and that also covers the print link inside it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control77(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.CssClass = "noPrint";
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Right;
        }
        
        /// <summary>
        /// Ordinary rows use grid_body.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control78(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.CssClass = "grid_body";
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control79(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.CssClass = "grid_foot";
        }
        
        /// <summary>
        /// Step grid bound to SqlDataSource1 by id. Its columns are declared rather than generated
        /// from the data, it spans the full width, and GridView1_DataBound runs after each bind.
        /// Paging and sorting work over the rows the data source returns for the current workflow
        /// and keyword.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.GridView @__BuildControlGridView1() {
            System.Web.UI.WebControls.GridView @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.GridView();
            this.GridView1 = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            // The pager template replaces GridView's default page-number links with the print link
            // alone. A pager row appears only when there is more than one page, for example 36
            // rows at 35 rows per page.
            @__ctrl.PagerTemplate = new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control10));
            @__ctrl.ID = "GridView1";
            @__ctrl.AutoGenerateColumns = false;
            @__ctrl.DataSourceID = "SqlDataSource1";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(100, System.Web.UI.WebControls.UnitType.Percentage);
            // 35 rows per page. The grid pages over the full result that the data source returns.
            @__ctrl.PageSize = 35;
            // Sorting uses each column's SortExpression. SqlDataSource supports sorting in its
            // default DataSet mode, which this source keeps.
            @__ctrl.AllowSorting = true;
            @__ctrl.CssClass = "grid";
            @__ctrl.AllowPaging = true;
            this.@__BuildControl__control12(@__ctrl.Columns);
            this.@__BuildControl__control72(@__ctrl.AlternatingRowStyle);
            this.@__BuildControl__control73(@__ctrl.EditRowStyle);
            this.@__BuildControl__control74(@__ctrl.EmptyDataRowStyle);
            this.@__BuildControl__control75(@__ctrl.FooterStyle);
            this.@__BuildControl__control76(@__ctrl.HeaderStyle);
            this.@__BuildControl__control77(@__ctrl.PagerStyle);
            this.@__BuildControl__control78(@__ctrl.RowStyle);
            this.@__BuildControl__control79(@__ctrl.SelectedRowStyle);
            @__ctrl.DataBound -= new System.EventHandler(this.GridView1_DataBound);
            @__ctrl.DataBound += new System.EventHandler(this.GridView1_DataBound);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Parameter @__BuildControl__control81() {
            System.Web.UI.WebControls.Parameter @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Parameter();
            @__ctrl.Name = "original_Code";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control80(System.Web.UI.WebControls.ParameterCollection @__ctrl) {
            System.Web.UI.WebControls.Parameter @__parameter1;
            @__parameter1 = this.@__BuildControl__control81();
            @__ctrl.Add(@__parameter1);
        }
        
        /// <summary>
        /// Update parameter Name, typed as String.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Parameter @__BuildControl__control83() {
            System.Web.UI.WebControls.Parameter @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Parameter();
            @__ctrl.Name = "Name";
            @__ctrl.Type = System.TypeCode.String;
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Parameter @__BuildControl__control84() {
            System.Web.UI.WebControls.Parameter @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Parameter();
            @__ctrl.Name = "Total";
            @__ctrl.DefaultValue = "";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Parameter @__BuildControl__control85() {
            System.Web.UI.WebControls.Parameter @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Parameter();
            @__ctrl.Name = "RuleRead";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Parameter @__BuildControl__control86() {
            System.Web.UI.WebControls.Parameter @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Parameter();
            @__ctrl.Name = "RuleWrite";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Parameter @__BuildControl__control87() {
            System.Web.UI.WebControls.Parameter @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Parameter();
            @__ctrl.Name = "RuleWriteText";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Parameter @__BuildControl__control88() {
            System.Web.UI.WebControls.Parameter @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Parameter();
            @__ctrl.Name = "RuleModify";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Parameter @__BuildControl__control89() {
            System.Web.UI.WebControls.Parameter @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Parameter();
            @__ctrl.Name = "RuleModifyText";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Parameter @__BuildControl__control90() {
            System.Web.UI.WebControls.Parameter @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Parameter();
            @__ctrl.Name = "Target";
            return @__ctrl;
        }
        
        /// <summary>
        /// Priority is converted to Int32 before the update. When the incoming value is null, the
        /// default 0 ('sequential') is used.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Parameter @__BuildControl__control91() {
            System.Web.UI.WebControls.Parameter @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Parameter();
            @__ctrl.Name = "Priority";
            @__ctrl.Type = System.TypeCode.Int32;
            @__ctrl.DefaultValue = "0";
            return @__ctrl;
        }
        
        /// <summary>
        /// Url carries the text of the 'jump condition' box, tbxUrl.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Parameter @__BuildControl__control92() {
            System.Web.UI.WebControls.Parameter @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Parameter();
            @__ctrl.Name = "Url";
            return @__ctrl;
        }
        
        /// <summary>
        /// OrderNo has no type set, so the text from the execution-order box reaches SQL as a
        /// string and the database converts it to the column's type.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Parameter @__BuildControl__control93() {
            System.Web.UI.WebControls.Parameter @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Parameter();
            @__ctrl.Name = "OrderNo";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Parameter @__BuildControl__control94() {
            System.Web.UI.WebControls.Parameter @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Parameter();
            @__ctrl.Name = "Censor";
            return @__ctrl;
        }
        
        /// <summary>
        /// Comment carries the 'hint' text box.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Parameter @__BuildControl__control95() {
            System.Web.UI.WebControls.Parameter @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Parameter();
            @__ctrl.Name = "Comment";
            return @__ctrl;
        }
        
        /// <summary>
        /// Script carries the 'script code' box.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Parameter @__BuildControl__control96() {
            System.Web.UI.WebControls.Parameter @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Parameter();
            @__ctrl.Name = "Script";
            return @__ctrl;
        }
        
        /// <summary>
        /// ImageType has no box in either step template, so its value does not come from the
        /// extracted values. The update statement uses it to decide whether the seal image is
        /// cleared, kept or replaced.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Parameter @__BuildControl__control97() {
            System.Web.UI.WebControls.Parameter @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Parameter();
            @__ctrl.Name = "ImageType";
            return @__ctrl;
        }
        
        /// <summary>
        /// Key for the update's WHERE clause, filled from the FormView's key through the original_
        /// prefix.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Parameter @__BuildControl__control98() {
            System.Web.UI.WebControls.Parameter @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Parameter();
            @__ctrl.Name = "original_Code";
            return @__ctrl;
        }
        
        /// <summary>
        /// Sixteen update parameters. SqlDataSource fills them by name from the values the FormView
        /// extracts, so each name must match both an @ name in UpdateCommand and a key in the edit
        /// template's extractor.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control82(System.Web.UI.WebControls.ParameterCollection @__ctrl) {
            System.Web.UI.WebControls.Parameter @__parameter1;
            @__parameter1 = this.@__BuildControl__control83();
            @__ctrl.Add(@__parameter1);
            System.Web.UI.WebControls.Parameter @__parameter2;
            @__parameter2 = this.@__BuildControl__control84();
            @__ctrl.Add(@__parameter2);
            System.Web.UI.WebControls.Parameter @__parameter3;
            @__parameter3 = this.@__BuildControl__control85();
            @__ctrl.Add(@__parameter3);
            System.Web.UI.WebControls.Parameter @__parameter4;
            @__parameter4 = this.@__BuildControl__control86();
            @__ctrl.Add(@__parameter4);
            System.Web.UI.WebControls.Parameter @__parameter5;
            @__parameter5 = this.@__BuildControl__control87();
            @__ctrl.Add(@__parameter5);
            System.Web.UI.WebControls.Parameter @__parameter6;
            @__parameter6 = this.@__BuildControl__control88();
            @__ctrl.Add(@__parameter6);
            System.Web.UI.WebControls.Parameter @__parameter7;
            @__parameter7 = this.@__BuildControl__control89();
            @__ctrl.Add(@__parameter7);
            System.Web.UI.WebControls.Parameter @__parameter8;
            @__parameter8 = this.@__BuildControl__control90();
            @__ctrl.Add(@__parameter8);
            System.Web.UI.WebControls.Parameter @__parameter9;
            @__parameter9 = this.@__BuildControl__control91();
            @__ctrl.Add(@__parameter9);
            System.Web.UI.WebControls.Parameter @__parameter10;
            @__parameter10 = this.@__BuildControl__control92();
            @__ctrl.Add(@__parameter10);
            System.Web.UI.WebControls.Parameter @__parameter11;
            @__parameter11 = this.@__BuildControl__control93();
            @__ctrl.Add(@__parameter11);
            System.Web.UI.WebControls.Parameter @__parameter12;
            @__parameter12 = this.@__BuildControl__control94();
            @__ctrl.Add(@__parameter12);
            System.Web.UI.WebControls.Parameter @__parameter13;
            @__parameter13 = this.@__BuildControl__control95();
            @__ctrl.Add(@__parameter13);
            System.Web.UI.WebControls.Parameter @__parameter14;
            @__parameter14 = this.@__BuildControl__control96();
            @__ctrl.Add(@__parameter14);
            System.Web.UI.WebControls.Parameter @__parameter15;
            @__parameter15 = this.@__BuildControl__control97();
            @__ctrl.Add(@__parameter15);
            System.Web.UI.WebControls.Parameter @__parameter16;
            @__parameter16 = this.@__BuildControl__control98();
            @__ctrl.Add(@__parameter16);
        }
        
        /// <summary>
        /// ParentId is typed Int32 for the insert.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Parameter @__BuildControl__control100() {
            System.Web.UI.WebControls.Parameter @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Parameter();
            @__ctrl.Name = "ParentId";
            @__ctrl.Type = System.TypeCode.Int32;
            return @__ctrl;
        }
        
        /// <summary>
        /// Code for the new row. Neither ParentId nor Code has a control in the insert template, so
        /// the extracted values hold neither. FormView passes its values collection to
        /// fmvFlow_ItemInserting before the command runs.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Parameter @__BuildControl__control101() {
            System.Web.UI.WebControls.Parameter @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Parameter();
            @__ctrl.Name = "Code";
            @__ctrl.Type = System.TypeCode.String;
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Parameter @__BuildControl__control102() {
            System.Web.UI.WebControls.Parameter @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Parameter();
            @__ctrl.Name = "Name";
            @__ctrl.Type = System.TypeCode.String;
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Parameter @__BuildControl__control103() {
            System.Web.UI.WebControls.Parameter @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Parameter();
            @__ctrl.Name = "Total";
            @__ctrl.DefaultValue = "";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Parameter @__BuildControl__control104() {
            System.Web.UI.WebControls.Parameter @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Parameter();
            @__ctrl.Name = "RuleRead";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Parameter @__BuildControl__control105() {
            System.Web.UI.WebControls.Parameter @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Parameter();
            @__ctrl.Name = "RuleWrite";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Parameter @__BuildControl__control106() {
            System.Web.UI.WebControls.Parameter @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Parameter();
            @__ctrl.Name = "RuleWriteText";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Parameter @__BuildControl__control107() {
            System.Web.UI.WebControls.Parameter @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Parameter();
            @__ctrl.Name = "RuleModify";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Parameter @__BuildControl__control108() {
            System.Web.UI.WebControls.Parameter @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Parameter();
            @__ctrl.Name = "RuleModifyText";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Parameter @__BuildControl__control109() {
            System.Web.UI.WebControls.Parameter @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Parameter();
            @__ctrl.Name = "Target";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Parameter @__BuildControl__control110() {
            System.Web.UI.WebControls.Parameter @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Parameter();
            @__ctrl.Name = "Priority";
            @__ctrl.Type = System.TypeCode.Int32;
            @__ctrl.DefaultValue = "";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Parameter @__BuildControl__control111() {
            System.Web.UI.WebControls.Parameter @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Parameter();
            @__ctrl.Name = "Url";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Parameter @__BuildControl__control112() {
            System.Web.UI.WebControls.Parameter @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Parameter();
            @__ctrl.Name = "OrderNo";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Parameter @__BuildControl__control113() {
            System.Web.UI.WebControls.Parameter @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Parameter();
            @__ctrl.Name = "Censor";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Parameter @__BuildControl__control114() {
            System.Web.UI.WebControls.Parameter @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Parameter();
            @__ctrl.Name = "Comment";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Parameter @__BuildControl__control115() {
            System.Web.UI.WebControls.Parameter @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Parameter();
            @__ctrl.Name = "Script";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Parameter @__BuildControl__control116() {
            System.Web.UI.WebControls.Parameter @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Parameter();
            @__ctrl.Name = "ImageType";
            return @__ctrl;
        }
        
        /// <summary>
        /// Seventeen insert parameters, filled by name from the insert template's extracted values
        /// laid over these defaults.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control99(System.Web.UI.WebControls.ParameterCollection @__ctrl) {
            System.Web.UI.WebControls.Parameter @__parameter1;
            @__parameter1 = this.@__BuildControl__control100();
            @__ctrl.Add(@__parameter1);
            System.Web.UI.WebControls.Parameter @__parameter2;
            @__parameter2 = this.@__BuildControl__control101();
            @__ctrl.Add(@__parameter2);
            System.Web.UI.WebControls.Parameter @__parameter3;
            @__parameter3 = this.@__BuildControl__control102();
            @__ctrl.Add(@__parameter3);
            System.Web.UI.WebControls.Parameter @__parameter4;
            @__parameter4 = this.@__BuildControl__control103();
            @__ctrl.Add(@__parameter4);
            System.Web.UI.WebControls.Parameter @__parameter5;
            @__parameter5 = this.@__BuildControl__control104();
            @__ctrl.Add(@__parameter5);
            System.Web.UI.WebControls.Parameter @__parameter6;
            @__parameter6 = this.@__BuildControl__control105();
            @__ctrl.Add(@__parameter6);
            System.Web.UI.WebControls.Parameter @__parameter7;
            @__parameter7 = this.@__BuildControl__control106();
            @__ctrl.Add(@__parameter7);
            System.Web.UI.WebControls.Parameter @__parameter8;
            @__parameter8 = this.@__BuildControl__control107();
            @__ctrl.Add(@__parameter8);
            System.Web.UI.WebControls.Parameter @__parameter9;
            @__parameter9 = this.@__BuildControl__control108();
            @__ctrl.Add(@__parameter9);
            System.Web.UI.WebControls.Parameter @__parameter10;
            @__parameter10 = this.@__BuildControl__control109();
            @__ctrl.Add(@__parameter10);
            System.Web.UI.WebControls.Parameter @__parameter11;
            @__parameter11 = this.@__BuildControl__control110();
            @__ctrl.Add(@__parameter11);
            System.Web.UI.WebControls.Parameter @__parameter12;
            @__parameter12 = this.@__BuildControl__control111();
            @__ctrl.Add(@__parameter12);
            System.Web.UI.WebControls.Parameter @__parameter13;
            @__parameter13 = this.@__BuildControl__control112();
            @__ctrl.Add(@__parameter13);
            System.Web.UI.WebControls.Parameter @__parameter14;
            @__parameter14 = this.@__BuildControl__control113();
            @__ctrl.Add(@__parameter14);
            System.Web.UI.WebControls.Parameter @__parameter15;
            @__parameter15 = this.@__BuildControl__control114();
            @__ctrl.Add(@__parameter15);
            System.Web.UI.WebControls.Parameter @__parameter16;
            @__parameter16 = this.@__BuildControl__control115();
            @__ctrl.Add(@__parameter16);
            System.Web.UI.WebControls.Parameter @__parameter17;
            @__parameter17 = this.@__BuildControl__control116();
            @__ctrl.Add(@__parameter17);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Parameter @__BuildControl__control118() {
            System.Web.UI.WebControls.Parameter @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Parameter();
            @__ctrl.Name = "Code";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control117(System.Web.UI.WebControls.ParameterCollection @__ctrl) {
            System.Web.UI.WebControls.Parameter @__parameter1;
            @__parameter1 = this.@__BuildControl__control118();
            @__ctrl.Add(@__parameter1);
        }
        
        /// <summary>
        /// Source behind the step editor. It selects one row by Code, inserts a new step, updates
        /// the step identified by its key, and deletes a code together with every row beneath it;
        /// all four commands act on WebOA_AffairKind.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.SqlDataSource @__BuildControlsdsFlow() {
            System.Web.UI.WebControls.SqlDataSource @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.SqlDataSource();
            this.sdsFlow = @__ctrl;
            @__ctrl.ID = "sdsFlow";
            // Deletes by prefix. With @original_Code '0102', the row '0102' and every row whose
            // Code starts with '0102', such as '010201', are removed in one statement, so a step's
            // descendants go with it.
            @__ctrl.DeleteCommand = "DELETE FROM [WebOA_AffairKind] WHERE [Code] LIKE @original_Code + \'%\'";
            // Inserts a new step row. When @ImageType is '', both Image and ImageType are stored
            // as NULL; otherwise @Image and @ImageType are stored as given. @Image is used here
            // but is not among the insert parameters built below, so it has to be on the command
            // by the time the command executes.
            @__ctrl.InsertCommand = "INSERT INTO [WebOA_AffairKind] ([ParentId], [Code], [Name], [Total], [RuleRead], [R" +
                "uleWrite], [RuleWriteText], [RuleModify], [RuleModifyText], [Target], [Priority]" +
                ", [Url], [OrderNo], [Censor], [Comment],[Script],[Image],[ImageType]) VALUES (@P" +
                "arentId, @Code, @Name, @Total, @RuleRead, @RuleWrite, @RuleWriteText, @RuleModif" +
                "y, @RuleModifyText, @Target, @Priority, @Url, @OrderNo, @Censor, @Comment, @Scri" +
                "pt, CASE WHEN @ImageType=\'\' THEN NULL ELSE @Image END, CASE WHEN @ImageType=\'\' T" +
                "HEN NULL ELSE @ImageType END)";
            // Old values of key columns go to parameters prefixed original_, so the Code key
            // becomes @original_Code in both update and delete.
            @__ctrl.OldValuesParameterFormatString = "original_{0}";
            // Flags come back as non-NULL bits, so the step form's direct bool casts on RuleRead,
            // RuleModifyText and Total never meet DBNull. A NULL Target reads as '0000', the value
            // of the 'go to next node' option. ImageType is selected so the seal label can tell
            // whether an image is stored.
            @__ctrl.SelectCommand = "SELECT [ParentId], [Code], [Name], [RuleWrite], [RuleWriteText], CONVERT(bit,ISNULL" +
                "(Total,0)) AS Total, CONVERT(bit,ISNULL(RuleRead,0)) AS RuleRead, RuleModify, CO" +
                "NVERT(bit,ISNULL(RuleModifyText,0)) AS RuleModifyText, ISNULL([Target],\'0000\') AS" +
                " Target, [Priority], [Url], [OrderNo], [Censor],[Comment],[Script],[ImageType] F" +
                "ROM [WebOA_AffairKind] WHERE Code = @Code ORDER BY [Code]";
            // Image columns follow @ImageType. An empty string clears both to NULL. NULL keeps the
            // stored values, because ISNULL(@Image, Image) falls back to the column. Any other
            // value writes the new type and, when @Image is non-NULL, the new image. For example,
            // @ImageType NULL with @Image NULL leaves a saved seal unchanged.
            @__ctrl.UpdateCommand = "UPDATE [WebOA_AffairKind] SET [Name] = @Name,[Total] = @Total,[RuleRead] = @RuleRe" +
                "ad,[RuleWrite] = @RuleWrite,[RuleWriteText] = @RuleWriteText, [RuleModify] = @Ru" +
                "leModify, [RuleModifyText] = @RuleModifyText, [Target] = @Target,[Priority] = @P" +
                "riority, [Url] = @Url, [OrderNo] = @OrderNo, [Censor] = @Censor, [Comment] = @Co" +
                "mment, [Script] = @Script, Image = CASE WHEN @ImageType=\'\' THEN NULL ELSE ISNULL" +
                "(@Image,Image) END, ImageType = CASE WHEN @ImageType=\'\' THEN NULL ELSE ISNULL(@I" +
                "mageType,ImageType) END WHERE [Code] = @original_Code";
            // Parameter lists are attached per command, in the order delete, update, insert,
            // select.
            this.@__BuildControl__control80(@__ctrl.DeleteParameters);
            this.@__BuildControl__control82(@__ctrl.UpdateParameters);
            this.@__BuildControl__control99(@__ctrl.InsertParameters);
            this.@__BuildControl__control117(@__ctrl.SelectParameters);
            @__ctrl.ConnectionString = System.Convert.ToString(System.Web.Compilation.ConnectionStringsExpressionBuilder.GetConnectionString("ConnWebOA"), System.Globalization.CultureInfo.CurrentCulture);
            // Both Inserting and Updating go to sdsFlow_ImageData, so one handler sees the command
            // for new and changed steps alike, after the parameters are filled and before the
            // command executes.
            @__ctrl.Inserting -= new SqlDataSourceCommandEventHandler(this.sdsFlow_ImageData);
            @__ctrl.Inserting += new SqlDataSourceCommandEventHandler(this.sdsFlow_ImageData);
            @__ctrl.Updating -= new SqlDataSourceCommandEventHandler(this.sdsFlow_ImageData);
            @__ctrl.Updating += new SqlDataSourceCommandEventHandler(this.sdsFlow_ImageData);
            return @__ctrl;
        }
        
        /// <summary>
        /// Name box in the edit template; the required validator finds it by the id tbxName.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControl__control120() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "tbxName";
            @__ctrl.CssClass = "border";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(88, System.Web.UI.WebControls.UnitType.Percentage);
            @__ctrl.DataBinding += this.@__DataBinding__control120;
            return @__ctrl;
        }
        
        /// <summary>
        /// Fills the name from the current step. In edit mode the FormView binds with the selected
        /// row as its data item; the guard applies when there is none.
        /// </summary>
        public void @__DataBinding__control120(object sender, System.EventArgs e) {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = ((System.Web.UI.WebControls.TextBox)(sender));
            System.Web.UI.WebControls.FormView Container;
            Container = ((System.Web.UI.WebControls.FormView)(@__ctrl.BindingContainer));
            if ((this.Page.GetDataItem() != null)) {
                @__ctrl.Text = System.Convert.ToString(this.Eval("Name"), System.Globalization.CultureInfo.CurrentCulture);
            }
        }
        
        /// <summary>
        /// Required check on tbxName: the ErrorMessage '*' appears beside the box and the tooltip
        /// says the node name must be filled in. With no validation group, it runs on any postback
        /// from a control that causes validation. The toolbar links, the grid edit links and the
        /// form and report save buttons turn validation off, so it does not hold them back.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.RequiredFieldValidator @__BuildControl__control121() {
            System.Web.UI.WebControls.RequiredFieldValidator @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.RequiredFieldValidator();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "rfvName";
            @__ctrl.ControlToValidate = "tbxName";
            @__ctrl.ErrorMessage = "*";
            @__ctrl.ToolTip = "*必须填写节点名称";
            return @__ctrl;
        }
        
        /// <summary>
        /// Box for the chosen handlers' names, extracted as RuleWriteText; the hidden field next to
        /// it carries RuleWrite. Readonly_Init is attached to its Init event, and the WhiteSmoke
        /// background sets it apart from the editable boxes.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControl__control122() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "tbxWrite";
            @__ctrl.BackColor = System.Drawing.Color.WhiteSmoke;
            @__ctrl.CssClass = "border";
            @__ctrl.EnableTheming = true;
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(86, System.Web.UI.WebControls.UnitType.Percentage);
            @__ctrl.DataBinding += this.@__DataBinding__control122;
            @__ctrl.Init -= new System.EventHandler(this.Readonly_Init);
            @__ctrl.Init += new System.EventHandler(this.Readonly_Init);
            return @__ctrl;
        }
        
        /// <summary>
        /// Shows the handler names saved as RuleWriteText.
        /// </summary>
        public void @__DataBinding__control122(object sender, System.EventArgs e) {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = ((System.Web.UI.WebControls.TextBox)(sender));
            System.Web.UI.WebControls.FormView Container;
            Container = ((System.Web.UI.WebControls.FormView)(@__ctrl.BindingContainer));
            if ((this.Page.GetDataItem() != null)) {
                @__ctrl.Text = System.Convert.ToString(this.Eval("RuleWriteText"), System.Globalization.CultureInfo.CurrentCulture);
            }
        }
        
        /// <summary>
        /// Hidden field for RuleWrite, the value kept behind the displayed handler names; it is
        /// extracted under the key RuleWrite.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.HiddenField @__BuildControl__control123() {
            System.Web.UI.WebControls.HiddenField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.HiddenField();
            @__ctrl.TemplateControl = this;
            @__ctrl.ID = "hdfWrite";
            @__ctrl.DataBinding += this.@__DataBinding__control123;
            return @__ctrl;
        }
        
        /// <summary>
        /// Loads RuleWrite into the hidden field.
        /// </summary>
        public void @__DataBinding__control123(object sender, System.EventArgs e) {
            System.Web.UI.WebControls.HiddenField @__ctrl;
            @__ctrl = ((System.Web.UI.WebControls.HiddenField)(sender));
            System.Web.UI.WebControls.FormView Container;
            Container = ((System.Web.UI.WebControls.FormView)(@__ctrl.BindingContainer));
            if ((this.Page.GetDataItem() != null)) {
                @__ctrl.Value = System.Convert.ToString(this.Eval("RuleWrite"), System.Globalization.CultureInfo.CurrentCulture);
            }
        }
        
        /// <summary>
        /// Handler-picker icon. ClientIDMode Static makes its client id exactly 'ibtWrite'. A click
        /// runs only client script: parent.popup receives this frame's window, the title 'select
        /// handlers', the picker page's relative URL and the two target ids. Returning false stops
        /// the postback, and view state is turned off for the button.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ImageButton @__BuildControl__control124() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "ibtWrite";
            @__ctrl.EnableViewState = false;
            @__ctrl.ImageUrl = "~/Content/Images/web/icon16Select.png";
            @__ctrl.ClientIDMode = System.Web.UI.ClientIDMode.Static;
            // The target ids come from replacing 'ibtWrite' in this button's id, so 'ibtWrite'
            // gives 'hdfWrite' and 'tbxWrite'. These match the rendered ids because fmvFlow uses
            // ClientIDMode Static and the hidden field and text box inherit that mode, so they
            // render their plain ids.
            @__ctrl.OnClientClick = "parent.popup(window.frameElement.contentWindow,\'选择办理人员\',\'../../../com/SelectUser" +
                "Affair.aspx\',[this.id.replace(\'ibtWrite\',\'hdfWrite\'),this.id.replace(\'ibtWrite\',\'" +
                "tbxWrite\')]);return false;";
            return @__ctrl;
        }
        
        /// <summary>
        /// 'Sequential' is preselected, so a form bound without a data item submits 0.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control127() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Selected = true;
            @__ctrl.Value = "0";
            @__ctrl.Text = "顺序执行";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control128() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "1";
            @__ctrl.Text = "跳转执行";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control126(System.Web.UI.WebControls.ListItemCollection @__ctrl) {
            System.Web.UI.WebControls.ListItem @__item1;
            @__item1 = this.@__BuildControl__control127();
            @__ctrl.Add(@__item1);
            System.Web.UI.WebControls.ListItem @__item2;
            @__item2 = this.@__BuildControl__control128();
            @__ctrl.Add(@__item2);
        }
        
        /// <summary>
        /// Flow-mode list in the step form. Unlike the grid's copy it is enabled, and its
        /// SelectedValue is extracted as Priority.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListBox @__BuildControl__control125() {
            System.Web.UI.WebControls.ListBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListBox();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lbxPriority0";
            @__ctrl.CssClass = "border";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(25, System.Web.UI.WebControls.UnitType.Percentage);
            this.@__BuildControl__control126(@__ctrl.Items);
            @__ctrl.DataBinding += this.@__DataBinding__control125;
            return @__ctrl;
        }
        
        /// <summary>
        /// Selects the saved Priority, which must be '0' or '1' or the setter throws.
        /// </summary>
        public void @__DataBinding__control125(object sender, System.EventArgs e) {
            System.Web.UI.WebControls.ListBox @__ctrl;
            @__ctrl = ((System.Web.UI.WebControls.ListBox)(sender));
            System.Web.UI.WebControls.FormView Container;
            Container = ((System.Web.UI.WebControls.FormView)(@__ctrl.BindingContainer));
            if ((this.Page.GetDataItem() != null)) {
                @__ctrl.SelectedValue = System.Convert.ToString(this.Eval("Priority"), System.Globalization.CultureInfo.CurrentCulture);
            }
        }
        
        /// <summary>
        /// First target option: value '0000', 'go to the next node'. It is the same value the
        /// select substitutes for a NULL Target.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control131() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "0000";
            @__ctrl.Text = "*转到下一节点";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control130(System.Web.UI.WebControls.ListItemCollection @__ctrl) {
            System.Web.UI.WebControls.ListItem @__item1;
            @__item1 = this.@__BuildControl__control131();
            @__ctrl.Add(@__item1);
        }
        
        /// <summary>
        /// Multi-select list of target steps, showing Name with Code as the value.
        /// AppendDataBoundItems keeps the static '0000' option first and appends the bound rows
        /// after it. The tooltip asks for at most five choices. The extractor does not read this
        /// list, so two-way binding gives the Target parameter no value from it.
        /// lbxTarget_DataBound runs after it binds.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListBox @__BuildControl__control129() {
            System.Web.UI.WebControls.ListBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListBox();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lbxTarget";
            @__ctrl.AppendDataBoundItems = true;
            @__ctrl.CssClass = "border";
            @__ctrl.DataTextField = "Name";
            @__ctrl.DataValueField = "Code";
            @__ctrl.SelectionMode = System.Web.UI.WebControls.ListSelectionMode.Multiple;
            @__ctrl.ToolTip = "最多选择5个节点";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(64, System.Web.UI.WebControls.UnitType.Percentage);
            this.@__BuildControl__control130(@__ctrl.Items);
            @__ctrl.DataBinding += this.@__DataBinding__control129;
            @__ctrl.DataBound -= new System.EventHandler(this.lbxTarget_DataBound);
            @__ctrl.DataBound += new System.EventHandler(this.lbxTarget_DataBound);
            return @__ctrl;
        }
        
        /// <summary>
        /// Rows come from WebOA.Lib.MyCode, given the table name and the selected workflow code, or
        /// '9999' when no workflow is chosen; their Name and Code fields fill the list. The call
        /// does not depend on a data item, so there is no guard.
        /// </summary>
        public void @__DataBinding__control129(object sender, System.EventArgs e) {
            System.Web.UI.WebControls.ListBox @__ctrl;
            @__ctrl = ((System.Web.UI.WebControls.ListBox)(sender));
            System.Web.UI.WebControls.FormView Container;
            Container = ((System.Web.UI.WebControls.FormView)(@__ctrl.BindingContainer));
            @__ctrl.DataSource = global::WebOA.Lib.MyCode("WebOA_AffairKind", ((this.ddlKind.SelectedValue == "") 
                        ? "9999" : this.ddlKind.SelectedValue));
        }
        
        /// <summary>
        /// Box for the 'jump condition' text, saved as Url.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControl__control132() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "tbxUrl";
            @__ctrl.CssClass = "border";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(89, System.Web.UI.WebControls.UnitType.Percentage);
            @__ctrl.DataBinding += this.@__DataBinding__control132;
            return @__ctrl;
        }
        
        public void @__DataBinding__control132(object sender, System.EventArgs e) {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = ((System.Web.UI.WebControls.TextBox)(sender));
            System.Web.UI.WebControls.FormView Container;
            Container = ((System.Web.UI.WebControls.FormView)(@__ctrl.BindingContainer));
            if ((this.Page.GetDataItem() != null)) {
                @__ctrl.Text = System.Convert.ToString(this.Eval("Url"), System.Globalization.CultureInfo.CurrentCulture);
            }
        }
        
        /// <summary>
        /// Execution-order box, saved as OrderNo.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControl__control133() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "tbxOrderNo";
            @__ctrl.CssClass = "border";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(25, System.Web.UI.WebControls.UnitType.Percentage);
            @__ctrl.DataBinding += this.@__DataBinding__control133;
            return @__ctrl;
        }
        
        public void @__DataBinding__control133(object sender, System.EventArgs e) {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = ((System.Web.UI.WebControls.TextBox)(sender));
            System.Web.UI.WebControls.FormView Container;
            Container = ((System.Web.UI.WebControls.FormView)(@__ctrl.BindingContainer));
            if ((this.Page.GetDataItem() != null)) {
                @__ctrl.Text = System.Convert.ToString(this.Eval("OrderNo"), System.Globalization.CultureInfo.CurrentCulture);
            }
        }
        
        /// <summary>
        /// Attachment options for the step form. The -1 'none' option is preselected, so the list
        /// shows it whenever no stored value is selected.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control136() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Selected = true;
            @__ctrl.Value = "-1";
            @__ctrl.Text = "不传附件";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control137() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "0";
            @__ctrl.Text = "可传附件";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control138() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "1";
            @__ctrl.Text = "必传附件";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control139() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "2";
            @__ctrl.Text = "传2个附件";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control140() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "3";
            @__ctrl.Text = "传3个附件";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control141() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "4";
            @__ctrl.Text = "传4个附件";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control142() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "5";
            @__ctrl.Text = "传5个附件";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control135(System.Web.UI.WebControls.ListItemCollection @__ctrl) {
            System.Web.UI.WebControls.ListItem @__item1;
            @__item1 = this.@__BuildControl__control136();
            @__ctrl.Add(@__item1);
            System.Web.UI.WebControls.ListItem @__item2;
            @__item2 = this.@__BuildControl__control137();
            @__ctrl.Add(@__item2);
            System.Web.UI.WebControls.ListItem @__item3;
            @__item3 = this.@__BuildControl__control138();
            @__ctrl.Add(@__item3);
            System.Web.UI.WebControls.ListItem @__item4;
            @__item4 = this.@__BuildControl__control139();
            @__ctrl.Add(@__item4);
            System.Web.UI.WebControls.ListItem @__item5;
            @__item5 = this.@__BuildControl__control140();
            @__ctrl.Add(@__item5);
            System.Web.UI.WebControls.ListItem @__item6;
            @__item6 = this.@__BuildControl__control141();
            @__ctrl.Add(@__item6);
            System.Web.UI.WebControls.ListItem @__item7;
            @__item7 = this.@__BuildControl__control142();
            @__ctrl.Add(@__item7);
        }
        
        /// <summary>
        /// Attachment-rule list in the step form, enabled, extracted as RuleModify.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.DropDownList @__BuildControl__control134() {
            System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.DropDownList();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "ddlRuleModify";
            @__ctrl.CssClass = "border";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(22, System.Web.UI.WebControls.UnitType.Percentage);
            this.@__BuildControl__control135(@__ctrl.Items);
            @__ctrl.DataBinding += this.@__DataBinding__control134;
            return @__ctrl;
        }
        
        /// <summary>
        /// Selects the saved RuleModify, which must be one of the seven values.
        /// </summary>
        public void @__DataBinding__control134(object sender, System.EventArgs e) {
            System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = ((System.Web.UI.WebControls.DropDownList)(sender));
            System.Web.UI.WebControls.FormView Container;
            Container = ((System.Web.UI.WebControls.FormView)(@__ctrl.BindingContainer));
            if ((this.Page.GetDataItem() != null)) {
                @__ctrl.SelectedValue = System.Convert.ToString(this.Eval("RuleModify"), System.Globalization.CultureInfo.CurrentCulture);
            }
        }
        
        /// <summary>
        /// 'Return to start' checkbox, extracted as RuleRead.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.CheckBox @__BuildControl__control143() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "cbxRuleRead";
            @__ctrl.Text = "返回起点";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(13, System.Web.UI.WebControls.UnitType.Percentage);
            @__ctrl.DataBinding += this.@__DataBinding__control143;
            return @__ctrl;
        }
        
        /// <summary>
        /// The direct bool cast holds because sdsFlow's select returns RuleRead as CONVERT(bit,
        /// ISNULL(...,0)), never DBNull.
        /// </summary>
        public void @__DataBinding__control143(object sender, System.EventArgs e) {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = ((System.Web.UI.WebControls.CheckBox)(sender));
            System.Web.UI.WebControls.FormView Container;
            Container = ((System.Web.UI.WebControls.FormView)(@__ctrl.BindingContainer));
            if ((this.Page.GetDataItem() != null)) {
                @__ctrl.Checked = ((bool)(this.Eval("RuleRead")));
            }
        }
        
        /// <summary>
        /// 'Print form' checkbox, extracted as RuleModifyText.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.CheckBox @__BuildControl__control144() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "cbxRuleModifyText";
            @__ctrl.Text = "打印表单";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(13, System.Web.UI.WebControls.UnitType.Percentage);
            @__ctrl.DataBinding += this.@__DataBinding__control144;
            return @__ctrl;
        }
        
        /// <summary>
        /// The same bit conversion in the select keeps this cast from seeing DBNull.
        /// </summary>
        public void @__DataBinding__control144(object sender, System.EventArgs e) {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = ((System.Web.UI.WebControls.CheckBox)(sender));
            System.Web.UI.WebControls.FormView Container;
            Container = ((System.Web.UI.WebControls.FormView)(@__ctrl.BindingContainer));
            if ((this.Page.GetDataItem() != null)) {
                @__ctrl.Checked = ((bool)(this.Eval("RuleModifyText")));
            }
        }
        
        /// <summary>
        /// 'Immediate reminder' checkbox, extracted as Total.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.CheckBox @__BuildControl__control145() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "cbxTotal";
            @__ctrl.Text = "即时提醒 ";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(13, System.Web.UI.WebControls.UnitType.Percentage);
            @__ctrl.DataBinding += this.@__DataBinding__control145;
            return @__ctrl;
        }
        
        /// <summary>
        /// The select converts Total to a non-NULL bit, so the cast holds.
        /// </summary>
        public void @__DataBinding__control145(object sender, System.EventArgs e) {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = ((System.Web.UI.WebControls.CheckBox)(sender));
            System.Web.UI.WebControls.FormView Container;
            Container = ((System.Web.UI.WebControls.FormView)(@__ctrl.BindingContainer));
            if ((this.Page.GetDataItem() != null)) {
                @__ctrl.Checked = ((bool)(this.Eval("Total")));
            }
        }
        
        /// <summary>
        /// 'Seal image' caption in the edit form; its colour and hover preview are set when it
        /// binds.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControl__control146() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lblImage";
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("印章图片"));
            @__ctrl.DataBinding += this.@__DataBinding__control146;
            return @__ctrl;
        }
        
        /// <summary>
        /// Has no guard and needs the bound step row, since Eval is called unconditionally. When
        /// ImageType is stored, the caption turns blue and gets a hover tip showing the image from
        /// ../Seal.ashx; for Code '0102' the tip holds &lt;img src=../Seal.ashx?code=0102&gt;. When
        /// ImageType is NULL, the caption is black and onmouseover is set to an empty string.
        /// </summary>
        public void @__DataBinding__control146(object sender, System.EventArgs e) {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = ((System.Web.UI.WebControls.Label)(sender));
            System.Web.UI.WebControls.FormView Container;
            Container = ((System.Web.UI.WebControls.FormView)(@__ctrl.BindingContainer));
            @__ctrl.ForeColor = ((this.Eval("ImageType") != System.DBNull.Value) 
                        ? System.Drawing.Color.Blue : System.Drawing.Color.Black);
            @__ctrl.Attributes.Add("onmouseover", System.Convert.ToString(((this.Eval("ImageType") != System.DBNull.Value) 
                            ? ("parent.tip(window.frameElement.contentWindow, this, \"<img src=../Seal.ashx?code" +
                            "=" + this.Eval("Code") + ">\")") : ""), System.Globalization.CultureInfo.CurrentCulture));
        }
        
        /// <summary>
        /// File picker for the seal image; the Accept attribute asks the browser to offer image
        /// files. It is neither bound nor extracted, so the posted file is not among the FormView's
        /// values.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.FileUpload @__BuildControl__control147() {
            System.Web.UI.WebControls.FileUpload @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.FileUpload();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "fupImage";
            @__ctrl.Attributes.Add("Accept", "image/*");
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(80, System.Web.UI.WebControls.UnitType.Percentage);
            return @__ctrl;
        }
        
        /// <summary>
        /// Red 'clear' checkbox beside the upload. It has no binding and is not extracted, so its
        /// state is not among the FormView's values either.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.CheckBox @__BuildControl__control148() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "cbxImageEmpty";
            @__ctrl.Text = "清除";
            @__ctrl.ForeColor = System.Drawing.Color.Red;
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(8, System.Web.UI.WebControls.UnitType.Percentage);
            return @__ctrl;
        }
        
        /// <summary>
        /// Two-line 'hint' box, extracted as Comment.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControl__control149() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "tbxComment";
            @__ctrl.CssClass = "border";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(89, System.Web.UI.WebControls.UnitType.Percentage);
            @__ctrl.Height = new System.Web.UI.WebControls.Unit(30, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.TextMode = System.Web.UI.WebControls.TextBoxMode.MultiLine;
            @__ctrl.DataBinding += this.@__DataBinding__control149;
            return @__ctrl;
        }
        
        public void @__DataBinding__control149(object sender, System.EventArgs e) {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = ((System.Web.UI.WebControls.TextBox)(sender));
            System.Web.UI.WebControls.FormView Container;
            Container = ((System.Web.UI.WebControls.FormView)(@__ctrl.BindingContainer));
            if ((this.Page.GetDataItem() != null)) {
                @__ctrl.Text = System.Convert.ToString(this.Eval("Comment"), System.Globalization.CultureInfo.CurrentCulture);
            }
        }
        
        /// <summary>
        /// Tall multi-line box for the step's script code, extracted as Script.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControl__control150() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "tbxScript";
            @__ctrl.CssClass = "border";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(89, System.Web.UI.WebControls.UnitType.Percentage);
            @__ctrl.Height = new System.Web.UI.WebControls.Unit(160, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.TextMode = System.Web.UI.WebControls.TextBoxMode.MultiLine;
            @__ctrl.DataBinding += this.@__DataBinding__control150;
            return @__ctrl;
        }
        
        public void @__DataBinding__control150(object sender, System.EventArgs e) {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = ((System.Web.UI.WebControls.TextBox)(sender));
            System.Web.UI.WebControls.FormView Container;
            Container = ((System.Web.UI.WebControls.FormView)(@__ctrl.BindingContainer));
            if ((this.Page.GetDataItem() != null)) {
                @__ctrl.Text = System.Convert.ToString(this.Eval("Script"), System.Globalization.CultureInfo.CurrentCulture);
            }
        }
        
        /// <summary>
        /// 'Node in effect' checkbox with its caption on the left. cbxCensor_Init runs during its
        /// Init, which comes before data binding.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.CheckBox @__BuildControl__control151() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "cbxCensor";
            @__ctrl.Text = "节点生效";
            @__ctrl.TextAlign = System.Web.UI.WebControls.TextAlign.Left;
            @__ctrl.DataBinding += this.@__DataBinding__control151;
            @__ctrl.Init -= new System.EventHandler(this.cbxCensor_Init);
            @__ctrl.Init += new System.EventHandler(this.cbxCensor_Init);
            return @__ctrl;
        }
        
        /// <summary>
        /// Checked from Censor by a direct bool cast.
        /// </summary>
        public void @__DataBinding__control151(object sender, System.EventArgs e) {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = ((System.Web.UI.WebControls.CheckBox)(sender));
            System.Web.UI.WebControls.FormView Container;
            Container = ((System.Web.UI.WebControls.FormView)(@__ctrl.BindingContainer));
            if ((this.Page.GetDataItem() != null)) {
                @__ctrl.Checked = ((bool)(this.Eval("Censor")));
            }
        }
        
        /// <summary>
        /// CommandName 'Update' runs FormView's update path: validation first, then ItemUpdating,
        /// sdsFlow's UpdateCommand and ItemUpdated. A failed rfvName check stops the update before
        /// any of those run.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Button @__BuildControl__control152() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "btnSave";
            @__ctrl.CausesValidation = true;
            @__ctrl.CommandName = "Update";
            @__ctrl.Text = " 保 存 ";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.LinkButton @__BuildControl__control153() {
            System.Web.UI.WebControls.LinkButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.LinkButton();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lbtDelete";
            @__ctrl.CausesValidation = false;
            @__ctrl.CommandName = "Delete";
            @__ctrl.ForeColor = System.Drawing.Color.Red;
            @__ctrl.OnClientClick = "return confirm(\'您确定要删除当前节点吗？\');";
            @__ctrl.Text = "删除节点";
            @__ctrl.DataBinding += this.@__DataBinding__control153;
            return @__ctrl;
        }
        
        /// <summary>
        /// Hides the link for a row whose ParentId is 0, the kind of top-level workflow row that
        /// ddlKind lists. A step with ParentId 12 shows the link; a ParentId of 0 hides it. The
        /// check compares the string form of the value.
        /// </summary>
        public void @__DataBinding__control153(object sender, System.EventArgs e) {
            System.Web.UI.WebControls.LinkButton @__ctrl;
            @__ctrl = ((System.Web.UI.WebControls.LinkButton)(sender));
            System.Web.UI.WebControls.FormView Container;
            Container = ((System.Web.UI.WebControls.FormView)(@__ctrl.BindingContainer));
            @__ctrl.Visible = ((this.Eval("ParentId").ToString() != "0"));
        }
        
        /// <summary>
        /// Builds the edit template's body in layout order: a resource-based opening, then the
        /// name, handlers, flow mode and targets, jump condition, order and flags, seal image, hint
        /// and script, and finally the in-effect checkbox with the save and delete controls.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control119(System.Web.UI.Control @__ctrl) {
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // The opening markup is a slice of the string resource; reading it needs the resource
            // pointer set in FrameworkInitialize.
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(216647, 317, false));
            System.Web.UI.WebControls.TextBox @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control120();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                        "));
            System.Web.UI.WebControls.RequiredFieldValidator @__ctrl2;
            @__ctrl2 = this.@__BuildControl__control121();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                    </li>\r\n                    <li>办理人员\r\n                        "));
            System.Web.UI.WebControls.TextBox @__ctrl3;
            @__ctrl3 = this.@__BuildControl__control122();
            @__parser.AddParsedSubObject(@__ctrl3);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                        "));
            System.Web.UI.WebControls.HiddenField @__ctrl4;
            @__ctrl4 = this.@__BuildControl__control123();
            @__parser.AddParsedSubObject(@__ctrl4);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                        "));
            System.Web.UI.WebControls.ImageButton @__ctrl5;
            @__ctrl5 = this.@__BuildControl__control124();
            @__parser.AddParsedSubObject(@__ctrl5);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                    </li>\r\n                    <li>流转方式\r\n                        "));
            System.Web.UI.WebControls.ListBox @__ctrl6;
            @__ctrl6 = this.@__BuildControl__control125();
            @__parser.AddParsedSubObject(@__ctrl6);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                        "));
            System.Web.UI.WebControls.ListBox @__ctrl7;
            @__ctrl7 = this.@__BuildControl__control129();
            @__parser.AddParsedSubObject(@__ctrl7);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                    </li>\r\n                    <li>跳转条件\r\n                        "));
            System.Web.UI.WebControls.TextBox @__ctrl8;
            @__ctrl8 = this.@__BuildControl__control132();
            @__parser.AddParsedSubObject(@__ctrl8);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                    </li>\r\n                    <li>执行序号\r\n                        "));
            System.Web.UI.WebControls.TextBox @__ctrl9;
            @__ctrl9 = this.@__BuildControl__control133();
            @__parser.AddParsedSubObject(@__ctrl9);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                        "));
            System.Web.UI.WebControls.DropDownList @__ctrl10;
            @__ctrl10 = this.@__BuildControl__control134();
            @__parser.AddParsedSubObject(@__ctrl10);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                        "));
            System.Web.UI.WebControls.CheckBox @__ctrl11;
            @__ctrl11 = this.@__BuildControl__control143();
            @__parser.AddParsedSubObject(@__ctrl11);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                        "));
            System.Web.UI.WebControls.CheckBox @__ctrl12;
            @__ctrl12 = this.@__BuildControl__control144();
            @__parser.AddParsedSubObject(@__ctrl12);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                        "));
            System.Web.UI.WebControls.CheckBox @__ctrl13;
            @__ctrl13 = this.@__BuildControl__control145();
            @__parser.AddParsedSubObject(@__ctrl13);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                    <li>"));
            System.Web.UI.WebControls.Label @__ctrl14;
            @__ctrl14 = this.@__BuildControl__control146();
            @__parser.AddParsedSubObject(@__ctrl14);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                        "));
            System.Web.UI.WebControls.FileUpload @__ctrl15;
            @__ctrl15 = this.@__BuildControl__control147();
            @__parser.AddParsedSubObject(@__ctrl15);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                        "));
            System.Web.UI.WebControls.CheckBox @__ctrl16;
            @__ctrl16 = this.@__BuildControl__control148();
            @__parser.AddParsedSubObject(@__ctrl16);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                    </li>\r\n                    <li>提示信息\r\n                        "));
            System.Web.UI.WebControls.TextBox @__ctrl17;
            @__ctrl17 = this.@__BuildControl__control149();
            @__parser.AddParsedSubObject(@__ctrl17);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                    </li>\r\n                    <li>脚本代码\r\n                        "));
            System.Web.UI.WebControls.TextBox @__ctrl18;
            @__ctrl18 = this.@__BuildControl__control150();
            @__parser.AddParsedSubObject(@__ctrl18);
            // Another resource slice, holding the markup between the script box and the in-effect
            // checkbox.
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(216964, 373, false));
            System.Web.UI.WebControls.CheckBox @__ctrl19;
            @__ctrl19 = this.@__BuildControl__control151();
            @__parser.AddParsedSubObject(@__ctrl19);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</dt>\r\n                    <dt>"));
            System.Web.UI.WebControls.Button @__ctrl20;
            @__ctrl20 = this.@__BuildControl__control152();
            @__parser.AddParsedSubObject(@__ctrl20);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</dt>\r\n                    <dd>"));
            System.Web.UI.WebControls.LinkButton @__ctrl21;
            @__ctrl21 = this.@__BuildControl__control153();
            @__parser.AddParsedSubObject(@__ctrl21);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</dd>\r\n                </dl>\r\n            "));
        }
        
        /// <summary>
        /// Collects the edit form's values for FormView's update, keyed by the names of sdsFlow's
        /// update parameters. Checkbox states go in as bool and everything else as strings.
        /// ParentId, Code, Target, ImageType and the upload are not collected here; the key comes
        /// separately from DataKeyNames.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public System.Collections.Specialized.IOrderedDictionary @__ExtractValues__control119(System.Web.UI.Control @__container) {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = ((System.Web.UI.WebControls.TextBox)(@__container.FindControl("tbxName")));
            System.Web.UI.WebControls.TextBox @__ctrl1;
            @__ctrl1 = ((System.Web.UI.WebControls.TextBox)(@__container.FindControl("tbxWrite")));
            System.Web.UI.WebControls.HiddenField @__ctrl2;
            @__ctrl2 = ((System.Web.UI.WebControls.HiddenField)(@__container.FindControl("hdfWrite")));
            System.Web.UI.WebControls.ListBox @__ctrl3;
            @__ctrl3 = ((System.Web.UI.WebControls.ListBox)(@__container.FindControl("lbxPriority0")));
            System.Web.UI.WebControls.TextBox @__ctrl4;
            @__ctrl4 = ((System.Web.UI.WebControls.TextBox)(@__container.FindControl("tbxUrl")));
            System.Web.UI.WebControls.TextBox @__ctrl5;
            @__ctrl5 = ((System.Web.UI.WebControls.TextBox)(@__container.FindControl("tbxOrderNo")));
            System.Web.UI.WebControls.DropDownList @__ctrl6;
            @__ctrl6 = ((System.Web.UI.WebControls.DropDownList)(@__container.FindControl("ddlRuleModify")));
            System.Web.UI.WebControls.CheckBox @__ctrl7;
            @__ctrl7 = ((System.Web.UI.WebControls.CheckBox)(@__container.FindControl("cbxRuleRead")));
            System.Web.UI.WebControls.CheckBox @__ctrl8;
            @__ctrl8 = ((System.Web.UI.WebControls.CheckBox)(@__container.FindControl("cbxRuleModifyText")));
            System.Web.UI.WebControls.CheckBox @__ctrl9;
            @__ctrl9 = ((System.Web.UI.WebControls.CheckBox)(@__container.FindControl("cbxTotal")));
            System.Web.UI.WebControls.TextBox @__ctrl10;
            @__ctrl10 = ((System.Web.UI.WebControls.TextBox)(@__container.FindControl("tbxComment")));
            System.Web.UI.WebControls.TextBox @__ctrl11;
            @__ctrl11 = ((System.Web.UI.WebControls.TextBox)(@__container.FindControl("tbxScript")));
            System.Web.UI.WebControls.CheckBox @__ctrl12;
            @__ctrl12 = ((System.Web.UI.WebControls.CheckBox)(@__container.FindControl("cbxCensor")));
            System.Collections.Specialized.OrderedDictionary extractedValues;
            extractedValues = new System.Collections.Specialized.OrderedDictionary();
            if ((@__ctrl != null)) {
                extractedValues["Name"] = @__ctrl.Text;
            }
            if ((@__ctrl1 != null)) {
                extractedValues["RuleWriteText"] = @__ctrl1.Text;
            }
            if ((@__ctrl2 != null)) {
                extractedValues["RuleWrite"] = @__ctrl2.Value;
            }
            if ((@__ctrl3 != null)) {
                extractedValues["Priority"] = @__ctrl3.SelectedValue;
            }
            if ((@__ctrl4 != null)) {
                extractedValues["Url"] = @__ctrl4.Text;
            }
            if ((@__ctrl5 != null)) {
                extractedValues["OrderNo"] = @__ctrl5.Text;
            }
            if ((@__ctrl6 != null)) {
                extractedValues["RuleModify"] = @__ctrl6.SelectedValue;
            }
            if ((@__ctrl7 != null)) {
                extractedValues["RuleRead"] = @__ctrl7.Checked;
            }
            if ((@__ctrl8 != null)) {
                extractedValues["RuleModifyText"] = @__ctrl8.Checked;
            }
            if ((@__ctrl9 != null)) {
                extractedValues["Total"] = @__ctrl9.Checked;
            }
            if ((@__ctrl10 != null)) {
                extractedValues["Comment"] = @__ctrl10.Text;
            }
            if ((@__ctrl11 != null)) {
                extractedValues["Script"] = @__ctrl11.Text;
            }
            if ((@__ctrl12 != null)) {
                extractedValues["Censor"] = @__ctrl12.Checked;
            }
            return extractedValues;
        }
        
        /// <summary>
        /// Name box for the insert template. It shares its id with the edit template's box; the
        /// FormView creates one template at a time, so FindControl by id always finds the current
        /// one.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControl__control155() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "tbxName";
            @__ctrl.CssClass = "border";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(88, System.Web.UI.WebControls.UnitType.Percentage);
            @__ctrl.DataBinding += this.@__DataBinding__control155;
            return @__ctrl;
        }
        
        /// <summary>
        /// In insert mode there is no data item, so the guard leaves the box empty for a new step.
        /// </summary>
        public void @__DataBinding__control155(object sender, System.EventArgs e) {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = ((System.Web.UI.WebControls.TextBox)(sender));
            System.Web.UI.WebControls.FormView Container;
            Container = ((System.Web.UI.WebControls.FormView)(@__ctrl.BindingContainer));
            if ((this.Page.GetDataItem() != null)) {
                @__ctrl.Text = System.Convert.ToString(this.Eval("Name"), System.Globalization.CultureInfo.CurrentCulture);
            }
        }
        
        /// <summary>
        /// The same required-name check, applied to new steps.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.RequiredFieldValidator @__BuildControl__control156() {
            System.Web.UI.WebControls.RequiredFieldValidator @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.RequiredFieldValidator();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "rfvName";
            @__ctrl.ControlToValidate = "tbxName";
            @__ctrl.ErrorMessage = "*";
            @__ctrl.ToolTip = "*必须填写节点名称";
            return @__ctrl;
        }
        
        /// <summary>
        /// Handler-name box for a new step, with Readonly_Init on its Init event like the edit
        /// copy.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControl__control157() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "tbxWrite";
            @__ctrl.BackColor = System.Drawing.Color.WhiteSmoke;
            @__ctrl.CssClass = "border";
            @__ctrl.EnableTheming = true;
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(86, System.Web.UI.WebControls.UnitType.Percentage);
            @__ctrl.DataBinding += this.@__DataBinding__control157;
            @__ctrl.Init -= new System.EventHandler(this.Readonly_Init);
            @__ctrl.Init += new System.EventHandler(this.Readonly_Init);
            return @__ctrl;
        }
        
        public void @__DataBinding__control157(object sender, System.EventArgs e) {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = ((System.Web.UI.WebControls.TextBox)(sender));
            System.Web.UI.WebControls.FormView Container;
            Container = ((System.Web.UI.WebControls.FormView)(@__ctrl.BindingContainer));
            if ((this.Page.GetDataItem() != null)) {
                @__ctrl.Text = System.Convert.ToString(this.Eval("RuleWriteText"), System.Globalization.CultureInfo.CurrentCulture);
            }
        }
        
        /// <summary>
        /// Hidden RuleWrite field for a new step; it starts empty.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.HiddenField @__BuildControl__control158() {
            System.Web.UI.WebControls.HiddenField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.HiddenField();
            @__ctrl.TemplateControl = this;
            @__ctrl.ID = "hdfWrite";
            @__ctrl.DataBinding += this.@__DataBinding__control158;
            return @__ctrl;
        }
        
        public void @__DataBinding__control158(object sender, System.EventArgs e) {
            System.Web.UI.WebControls.HiddenField @__ctrl;
            @__ctrl = ((System.Web.UI.WebControls.HiddenField)(sender));
            System.Web.UI.WebControls.FormView Container;
            Container = ((System.Web.UI.WebControls.FormView)(@__ctrl.BindingContainer));
            if ((this.Page.GetDataItem() != null)) {
                @__ctrl.Value = System.Convert.ToString(this.Eval("RuleWrite"), System.Globalization.CultureInfo.CurrentCulture);
            }
        }
        
        /// <summary>
        /// Picker icon for the insert form. The id replacement gives the same 'hdfWrite' and
        /// 'tbxWrite' as in edit mode, because only one template is rendered.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ImageButton @__BuildControl__control159() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "ibtWrite";
            @__ctrl.EnableViewState = false;
            @__ctrl.ImageUrl = "~/Content/Images/web/icon16Select.png";
            @__ctrl.ClientIDMode = System.Web.UI.ClientIDMode.Static;
            @__ctrl.OnClientClick = "parent.popup(window.frameElement.contentWindow,\'选择办理人员\',\'../../../com/SelectUser" +
                "Affair.aspx\',[this.id.replace(\'ibtWrite\',\'hdfWrite\'),this.id.replace(\'ibtWrite\',\'" +
                "tbxWrite\')]);return false;";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control162() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Selected = true;
            @__ctrl.Value = "0";
            @__ctrl.Text = "顺序执行";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control163() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "1";
            @__ctrl.Text = "跳转执行";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control161(System.Web.UI.WebControls.ListItemCollection @__ctrl) {
            System.Web.UI.WebControls.ListItem @__item1;
            @__item1 = this.@__BuildControl__control162();
            @__ctrl.Add(@__item1);
            System.Web.UI.WebControls.ListItem @__item2;
            @__item2 = this.@__BuildControl__control163();
            @__ctrl.Add(@__item2);
        }
        
        /// <summary>
        /// Flow-mode list for a new step. With no data item, the preselected 'sequential' option
        /// stays selected.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListBox @__BuildControl__control160() {
            System.Web.UI.WebControls.ListBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListBox();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lbxPriority0";
            @__ctrl.CssClass = "border";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(25, System.Web.UI.WebControls.UnitType.Percentage);
            this.@__BuildControl__control161(@__ctrl.Items);
            @__ctrl.DataBinding += this.@__DataBinding__control160;
            return @__ctrl;
        }
        
        public void @__DataBinding__control160(object sender, System.EventArgs e) {
            System.Web.UI.WebControls.ListBox @__ctrl;
            @__ctrl = ((System.Web.UI.WebControls.ListBox)(sender));
            System.Web.UI.WebControls.FormView Container;
            Container = ((System.Web.UI.WebControls.FormView)(@__ctrl.BindingContainer));
            if ((this.Page.GetDataItem() != null)) {
                @__ctrl.SelectedValue = System.Convert.ToString(this.Eval("Priority"), System.Globalization.CultureInfo.CurrentCulture);
            }
        }
        
        /// <summary>
        /// In the insert form '0000' starts out selected, so a new step targets the next node
        /// unless other nodes are chosen.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control166() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "0000";
            @__ctrl.Selected = true;
            @__ctrl.Text = "*转到下一节点";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control165(System.Web.UI.WebControls.ListItemCollection @__ctrl) {
            System.Web.UI.WebControls.ListItem @__item1;
            @__item1 = this.@__BuildControl__control166();
            @__ctrl.Add(@__item1);
        }
        
        /// <summary>
        /// Target list for a new step. No DataBound handler is attached here, unlike the edit copy.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListBox @__BuildControl__control164() {
            System.Web.UI.WebControls.ListBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListBox();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lbxTarget";
            @__ctrl.AppendDataBoundItems = true;
            @__ctrl.CssClass = "border";
            @__ctrl.DataTextField = "Name";
            @__ctrl.DataValueField = "Code";
            @__ctrl.SelectionMode = System.Web.UI.WebControls.ListSelectionMode.Multiple;
            @__ctrl.ToolTip = "最多选择5个节点";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(64, System.Web.UI.WebControls.UnitType.Percentage);
            this.@__BuildControl__control165(@__ctrl.Items);
            @__ctrl.DataBinding += this.@__DataBinding__control164;
            return @__ctrl;
        }
        
        /// <summary>
        /// Loads the target choices for the chosen workflow, or for '9999' when none is chosen.
        /// </summary>
        public void @__DataBinding__control164(object sender, System.EventArgs e) {
            System.Web.UI.WebControls.ListBox @__ctrl;
            @__ctrl = ((System.Web.UI.WebControls.ListBox)(sender));
            System.Web.UI.WebControls.FormView Container;
            Container = ((System.Web.UI.WebControls.FormView)(@__ctrl.BindingContainer));
            @__ctrl.DataSource = global::WebOA.Lib.MyCode("WebOA_AffairKind", ((this.ddlKind.SelectedValue == "") 
                        ? "9999" : this.ddlKind.SelectedValue));
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControl__control167() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "tbxUrl";
            @__ctrl.CssClass = "border";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(89, System.Web.UI.WebControls.UnitType.Percentage);
            @__ctrl.DataBinding += this.@__DataBinding__control167;
            return @__ctrl;
        }
        
        public void @__DataBinding__control167(object sender, System.EventArgs e) {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = ((System.Web.UI.WebControls.TextBox)(sender));
            System.Web.UI.WebControls.FormView Container;
            Container = ((System.Web.UI.WebControls.FormView)(@__ctrl.BindingContainer));
            if ((this.Page.GetDataItem() != null)) {
                @__ctrl.Text = System.Convert.ToString(this.Eval("Url"), System.Globalization.CultureInfo.CurrentCulture);
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControl__control168() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "tbxOrderNo";
            @__ctrl.CssClass = "border";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(25, System.Web.UI.WebControls.UnitType.Percentage);
            @__ctrl.DataBinding += this.@__DataBinding__control168;
            return @__ctrl;
        }
        
        public void @__DataBinding__control168(object sender, System.EventArgs e) {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = ((System.Web.UI.WebControls.TextBox)(sender));
            System.Web.UI.WebControls.FormView Container;
            Container = ((System.Web.UI.WebControls.FormView)(@__ctrl.BindingContainer));
            if ((this.Page.GetDataItem() != null)) {
                @__ctrl.Text = System.Convert.ToString(this.Eval("OrderNo"), System.Globalization.CultureInfo.CurrentCulture);
            }
        }
        
        /// <summary>
        /// Attachment options for a new step, with 'none' preselected.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control171() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Selected = true;
            @__ctrl.Value = "-1";
            @__ctrl.Text = "不传附件";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control172() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "0";
            @__ctrl.Text = "可传附件";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control173() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "1";
            @__ctrl.Text = "必传附件";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control174() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "2";
            @__ctrl.Text = "传2个附件";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control175() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "3";
            @__ctrl.Text = "传3个附件";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control176() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "4";
            @__ctrl.Text = "传4个附件";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control177() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "5";
            @__ctrl.Text = "传5个附件";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control170(System.Web.UI.WebControls.ListItemCollection @__ctrl) {
            System.Web.UI.WebControls.ListItem @__item1;
            @__item1 = this.@__BuildControl__control171();
            @__ctrl.Add(@__item1);
            System.Web.UI.WebControls.ListItem @__item2;
            @__item2 = this.@__BuildControl__control172();
            @__ctrl.Add(@__item2);
            System.Web.UI.WebControls.ListItem @__item3;
            @__item3 = this.@__BuildControl__control173();
            @__ctrl.Add(@__item3);
            System.Web.UI.WebControls.ListItem @__item4;
            @__item4 = this.@__BuildControl__control174();
            @__ctrl.Add(@__item4);
            System.Web.UI.WebControls.ListItem @__item5;
            @__item5 = this.@__BuildControl__control175();
            @__ctrl.Add(@__item5);
            System.Web.UI.WebControls.ListItem @__item6;
            @__item6 = this.@__BuildControl__control176();
            @__ctrl.Add(@__item6);
            System.Web.UI.WebControls.ListItem @__item7;
            @__item7 = this.@__BuildControl__control177();
            @__ctrl.Add(@__item7);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.DropDownList @__BuildControl__control169() {
            System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.DropDownList();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "ddlRuleModify";
            @__ctrl.CssClass = "border";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(22, System.Web.UI.WebControls.UnitType.Percentage);
            this.@__BuildControl__control170(@__ctrl.Items);
            @__ctrl.DataBinding += this.@__DataBinding__control169;
            return @__ctrl;
        }
        
        public void @__DataBinding__control169(object sender, System.EventArgs e) {
            System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = ((System.Web.UI.WebControls.DropDownList)(sender));
            System.Web.UI.WebControls.FormView Container;
            Container = ((System.Web.UI.WebControls.FormView)(@__ctrl.BindingContainer));
            if ((this.Page.GetDataItem() != null)) {
                @__ctrl.SelectedValue = System.Convert.ToString(this.Eval("RuleModify"), System.Globalization.CultureInfo.CurrentCulture);
            }
        }
        
        /// <summary>
        /// The three flag checkboxes of the insert form start unchecked, because with no data item
        /// their bool casts never run.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.CheckBox @__BuildControl__control178() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "cbxRuleRead";
            @__ctrl.Text = "返回起点";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(13, System.Web.UI.WebControls.UnitType.Percentage);
            @__ctrl.DataBinding += this.@__DataBinding__control178;
            return @__ctrl;
        }
        
        public void @__DataBinding__control178(object sender, System.EventArgs e) {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = ((System.Web.UI.WebControls.CheckBox)(sender));
            System.Web.UI.WebControls.FormView Container;
            Container = ((System.Web.UI.WebControls.FormView)(@__ctrl.BindingContainer));
            if ((this.Page.GetDataItem() != null)) {
                @__ctrl.Checked = ((bool)(this.Eval("RuleRead")));
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.CheckBox @__BuildControl__control179() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "cbxRuleModifyText";
            @__ctrl.Text = "打印表单";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(13, System.Web.UI.WebControls.UnitType.Percentage);
            @__ctrl.DataBinding += this.@__DataBinding__control179;
            return @__ctrl;
        }
        
        public void @__DataBinding__control179(object sender, System.EventArgs e) {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = ((System.Web.UI.WebControls.CheckBox)(sender));
            System.Web.UI.WebControls.FormView Container;
            Container = ((System.Web.UI.WebControls.FormView)(@__ctrl.BindingContainer));
            if ((this.Page.GetDataItem() != null)) {
                @__ctrl.Checked = ((bool)(this.Eval("RuleModifyText")));
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.CheckBox @__BuildControl__control180() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "cbxTotal";
            @__ctrl.Text = "即时提醒";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(13, System.Web.UI.WebControls.UnitType.Percentage);
            @__ctrl.DataBinding += this.@__DataBinding__control180;
            return @__ctrl;
        }
        
        public void @__DataBinding__control180(object sender, System.EventArgs e) {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = ((System.Web.UI.WebControls.CheckBox)(sender));
            System.Web.UI.WebControls.FormView Container;
            Container = ((System.Web.UI.WebControls.FormView)(@__ctrl.BindingContainer));
            if ((this.Page.GetDataItem() != null)) {
                @__ctrl.Checked = ((bool)(this.Eval("Total")));
            }
        }
        
        /// <summary>
        /// Image upload for a new step. The insert template uses a plain caption instead of the
        /// hover-preview label, since a new step has no stored image to show.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.FileUpload @__BuildControl__control181() {
            System.Web.UI.WebControls.FileUpload @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.FileUpload();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "fupImage";
            @__ctrl.Attributes.Add("Accept", "image/*");
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(80, System.Web.UI.WebControls.UnitType.Percentage);
            return @__ctrl;
        }
        
        /// <summary>
        /// 'Clear' checkbox in the insert form; like the edit copy, it is not among the extracted
        /// values.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.CheckBox @__BuildControl__control182() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "cbxImageEmpty";
            @__ctrl.Text = "清除";
            @__ctrl.ForeColor = System.Drawing.Color.Red;
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(8, System.Web.UI.WebControls.UnitType.Percentage);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControl__control183() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "tbxComment";
            @__ctrl.CssClass = "border";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(89, System.Web.UI.WebControls.UnitType.Percentage);
            @__ctrl.Height = new System.Web.UI.WebControls.Unit(30, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.TextMode = System.Web.UI.WebControls.TextBoxMode.MultiLine;
            @__ctrl.DataBinding += this.@__DataBinding__control183;
            return @__ctrl;
        }
        
        public void @__DataBinding__control183(object sender, System.EventArgs e) {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = ((System.Web.UI.WebControls.TextBox)(sender));
            System.Web.UI.WebControls.FormView Container;
            Container = ((System.Web.UI.WebControls.FormView)(@__ctrl.BindingContainer));
            if ((this.Page.GetDataItem() != null)) {
                @__ctrl.Text = System.Convert.ToString(this.Eval("Comment"), System.Globalization.CultureInfo.CurrentCulture);
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControl__control184() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "tbxScript";
            @__ctrl.CssClass = "border";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(89, System.Web.UI.WebControls.UnitType.Percentage);
            @__ctrl.Height = new System.Web.UI.WebControls.Unit(160, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.TextMode = System.Web.UI.WebControls.TextBoxMode.MultiLine;
            @__ctrl.DataBinding += this.@__DataBinding__control184;
            return @__ctrl;
        }
        
        public void @__DataBinding__control184(object sender, System.EventArgs e) {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = ((System.Web.UI.WebControls.TextBox)(sender));
            System.Web.UI.WebControls.FormView Container;
            Container = ((System.Web.UI.WebControls.FormView)(@__ctrl.BindingContainer));
            if ((this.Page.GetDataItem() != null)) {
                @__ctrl.Text = System.Convert.ToString(this.Eval("Script"), System.Globalization.CultureInfo.CurrentCulture);
            }
        }
        
        /// <summary>
        /// 'Node in effect' checkbox for a new step, with cbxCensor_Init on its Init. With no data
        /// item, binding does not change its Checked state.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.CheckBox @__BuildControl__control185() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "cbxCensor";
            @__ctrl.Text = "节点生效";
            @__ctrl.TextAlign = System.Web.UI.WebControls.TextAlign.Left;
            @__ctrl.DataBinding += this.@__DataBinding__control185;
            @__ctrl.Init -= new System.EventHandler(this.cbxCensor_Init);
            @__ctrl.Init += new System.EventHandler(this.cbxCensor_Init);
            return @__ctrl;
        }
        
        public void @__DataBinding__control185(object sender, System.EventArgs e) {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = ((System.Web.UI.WebControls.CheckBox)(sender));
            System.Web.UI.WebControls.FormView Container;
            Container = ((System.Web.UI.WebControls.FormView)(@__ctrl.BindingContainer));
            if ((this.Page.GetDataItem() != null)) {
                @__ctrl.Checked = ((bool)(this.Eval("Censor")));
            }
        }
        
        /// <summary>
        /// CommandName 'Insert' runs FormView's insert path: validation, ItemInserting, sdsFlow's
        /// InsertCommand, and then ItemInserted.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Button @__BuildControl__control186() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "btnSave";
            @__ctrl.CausesValidation = true;
            @__ctrl.CommandName = "Insert";
            @__ctrl.Text = " 保 存 ";
            return @__ctrl;
        }
        
        /// <summary>
        /// Insert template body. It is laid out like the edit form but has a plain seal caption and
        /// an empty cell where the edit form puts the delete link.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control154(System.Web.UI.Control @__ctrl) {
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(217337, 317, false));
            System.Web.UI.WebControls.TextBox @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control155();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                        "));
            System.Web.UI.WebControls.RequiredFieldValidator @__ctrl2;
            @__ctrl2 = this.@__BuildControl__control156();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                    </li>\r\n                    <li>办理人员\r\n                        "));
            System.Web.UI.WebControls.TextBox @__ctrl3;
            @__ctrl3 = this.@__BuildControl__control157();
            @__parser.AddParsedSubObject(@__ctrl3);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                        "));
            System.Web.UI.WebControls.HiddenField @__ctrl4;
            @__ctrl4 = this.@__BuildControl__control158();
            @__parser.AddParsedSubObject(@__ctrl4);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                        "));
            System.Web.UI.WebControls.ImageButton @__ctrl5;
            @__ctrl5 = this.@__BuildControl__control159();
            @__parser.AddParsedSubObject(@__ctrl5);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                    </li>\r\n                    <li>流转方式\r\n                        "));
            System.Web.UI.WebControls.ListBox @__ctrl6;
            @__ctrl6 = this.@__BuildControl__control160();
            @__parser.AddParsedSubObject(@__ctrl6);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                        "));
            System.Web.UI.WebControls.ListBox @__ctrl7;
            @__ctrl7 = this.@__BuildControl__control164();
            @__parser.AddParsedSubObject(@__ctrl7);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                    </li>\r\n                    <li>跳转条件\r\n                        "));
            System.Web.UI.WebControls.TextBox @__ctrl8;
            @__ctrl8 = this.@__BuildControl__control167();
            @__parser.AddParsedSubObject(@__ctrl8);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                    </li>\r\n                    <li>执行序号\r\n                        "));
            System.Web.UI.WebControls.TextBox @__ctrl9;
            @__ctrl9 = this.@__BuildControl__control168();
            @__parser.AddParsedSubObject(@__ctrl9);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                        "));
            System.Web.UI.WebControls.DropDownList @__ctrl10;
            @__ctrl10 = this.@__BuildControl__control169();
            @__parser.AddParsedSubObject(@__ctrl10);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                        "));
            System.Web.UI.WebControls.CheckBox @__ctrl11;
            @__ctrl11 = this.@__BuildControl__control178();
            @__parser.AddParsedSubObject(@__ctrl11);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                        "));
            System.Web.UI.WebControls.CheckBox @__ctrl12;
            @__ctrl12 = this.@__BuildControl__control179();
            @__parser.AddParsedSubObject(@__ctrl12);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                        "));
            System.Web.UI.WebControls.CheckBox @__ctrl13;
            @__ctrl13 = this.@__BuildControl__control180();
            @__parser.AddParsedSubObject(@__ctrl13);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                    <li>印章图片\r\n                        "));
            System.Web.UI.WebControls.FileUpload @__ctrl14;
            @__ctrl14 = this.@__BuildControl__control181();
            @__parser.AddParsedSubObject(@__ctrl14);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                        "));
            System.Web.UI.WebControls.CheckBox @__ctrl15;
            @__ctrl15 = this.@__BuildControl__control182();
            @__parser.AddParsedSubObject(@__ctrl15);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                    </li>\r\n                    <li>提示信息\r\n                        "));
            System.Web.UI.WebControls.TextBox @__ctrl16;
            @__ctrl16 = this.@__BuildControl__control183();
            @__parser.AddParsedSubObject(@__ctrl16);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                    </li>\r\n                    <li>脚本代码\r\n                        "));
            System.Web.UI.WebControls.TextBox @__ctrl17;
            @__ctrl17 = this.@__BuildControl__control184();
            @__parser.AddParsedSubObject(@__ctrl17);
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(217654, 373, false));
            System.Web.UI.WebControls.CheckBox @__ctrl18;
            @__ctrl18 = this.@__BuildControl__control185();
            @__parser.AddParsedSubObject(@__ctrl18);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</dt>\r\n                    <dt>"));
            System.Web.UI.WebControls.Button @__ctrl19;
            @__ctrl19 = this.@__BuildControl__control186();
            @__parser.AddParsedSubObject(@__ctrl19);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</dt>\r\n                    <dd></dd>\r\n                </dl>\r\n            "));
        }
        
        /// <summary>
        /// Collects the new step's values under the same twelve keys as the edit extractor. They
        /// become the insert's values, and anything else InsertCommand needs must be added to the
        /// values or the command before the command runs.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public System.Collections.Specialized.IOrderedDictionary @__ExtractValues__control154(System.Web.UI.Control @__container) {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = ((System.Web.UI.WebControls.TextBox)(@__container.FindControl("tbxName")));
            System.Web.UI.WebControls.TextBox @__ctrl1;
            @__ctrl1 = ((System.Web.UI.WebControls.TextBox)(@__container.FindControl("tbxWrite")));
            System.Web.UI.WebControls.HiddenField @__ctrl2;
            @__ctrl2 = ((System.Web.UI.WebControls.HiddenField)(@__container.FindControl("hdfWrite")));
            System.Web.UI.WebControls.ListBox @__ctrl3;
            @__ctrl3 = ((System.Web.UI.WebControls.ListBox)(@__container.FindControl("lbxPriority0")));
            System.Web.UI.WebControls.TextBox @__ctrl4;
            @__ctrl4 = ((System.Web.UI.WebControls.TextBox)(@__container.FindControl("tbxUrl")));
            System.Web.UI.WebControls.TextBox @__ctrl5;
            @__ctrl5 = ((System.Web.UI.WebControls.TextBox)(@__container.FindControl("tbxOrderNo")));
            System.Web.UI.WebControls.DropDownList @__ctrl6;
            @__ctrl6 = ((System.Web.UI.WebControls.DropDownList)(@__container.FindControl("ddlRuleModify")));
            System.Web.UI.WebControls.CheckBox @__ctrl7;
            @__ctrl7 = ((System.Web.UI.WebControls.CheckBox)(@__container.FindControl("cbxRuleRead")));
            System.Web.UI.WebControls.CheckBox @__ctrl8;
            @__ctrl8 = ((System.Web.UI.WebControls.CheckBox)(@__container.FindControl("cbxRuleModifyText")));
            System.Web.UI.WebControls.CheckBox @__ctrl9;
            @__ctrl9 = ((System.Web.UI.WebControls.CheckBox)(@__container.FindControl("cbxTotal")));
            System.Web.UI.WebControls.TextBox @__ctrl10;
            @__ctrl10 = ((System.Web.UI.WebControls.TextBox)(@__container.FindControl("tbxComment")));
            System.Web.UI.WebControls.TextBox @__ctrl11;
            @__ctrl11 = ((System.Web.UI.WebControls.TextBox)(@__container.FindControl("tbxScript")));
            System.Web.UI.WebControls.CheckBox @__ctrl12;
            @__ctrl12 = ((System.Web.UI.WebControls.CheckBox)(@__container.FindControl("cbxCensor")));
            System.Collections.Specialized.OrderedDictionary extractedValues;
            extractedValues = new System.Collections.Specialized.OrderedDictionary();
            if ((@__ctrl != null)) {
                extractedValues["Name"] = @__ctrl.Text;
            }
            if ((@__ctrl1 != null)) {
                extractedValues["RuleWriteText"] = @__ctrl1.Text;
            }
            if ((@__ctrl2 != null)) {
                extractedValues["RuleWrite"] = @__ctrl2.Value;
            }
            if ((@__ctrl3 != null)) {
                extractedValues["Priority"] = @__ctrl3.SelectedValue;
            }
            if ((@__ctrl4 != null)) {
                extractedValues["Url"] = @__ctrl4.Text;
            }
            if ((@__ctrl5 != null)) {
                extractedValues["OrderNo"] = @__ctrl5.Text;
            }
            if ((@__ctrl6 != null)) {
                extractedValues["RuleModify"] = @__ctrl6.SelectedValue;
            }
            if ((@__ctrl7 != null)) {
                extractedValues["RuleRead"] = @__ctrl7.Checked;
            }
            if ((@__ctrl8 != null)) {
                extractedValues["RuleModifyText"] = @__ctrl8.Checked;
            }
            if ((@__ctrl9 != null)) {
                extractedValues["Total"] = @__ctrl9.Checked;
            }
            if ((@__ctrl10 != null)) {
                extractedValues["Comment"] = @__ctrl10.Text;
            }
            if ((@__ctrl11 != null)) {
                extractedValues["Script"] = @__ctrl11.Text;
            }
            if ((@__ctrl12 != null)) {
                extractedValues["Censor"] = @__ctrl12.Checked;
            }
            return extractedValues;
        }
        
        /// <summary>
        /// Step editor popup, 600 pixels wide, bound to sdsFlow with Code as its key.
        /// EditItemTemplate serves an existing step and InsertItemTemplate a new one; which one
        /// renders depends on the current mode.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.FormView @__BuildControlfmvFlow() {
            System.Web.UI.WebControls.FormView @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.FormView();
            this.fmvFlow = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.EditItemTemplate = new System.Web.UI.CompiledBindableTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control119), new System.Web.UI.ExtractTemplateValuesMethod(this.@__ExtractValues__control119));
            @__ctrl.InsertItemTemplate = new System.Web.UI.CompiledBindableTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control154), new System.Web.UI.ExtractTemplateValuesMethod(this.@__ExtractValues__control154));
            @__ctrl.ID = "fmvFlow";
            // Code is the key: the FormView keeps it from the bound row and supplies it as
            // @original_Code for update and delete.
            @__ctrl.DataKeyNames = new string[] {
                    "Code"};
            @__ctrl.DataSourceID = "sdsFlow";
            // Insert is the starting mode, so the insert form shows until the mode is changed.
            @__ctrl.DefaultMode = System.Web.UI.WebControls.FormViewMode.Insert;
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(600, System.Web.UI.WebControls.UnitType.Pixel);
            // Static client ids: the FormView renders with the id 'fmvFlow', and its children that
            // inherit the mode keep plain ids such as 'tbxWrite'.
            @__ctrl.ClientIDMode = System.Web.UI.ClientIDMode.Static;
            @__ctrl.CellPadding = 0;
            @__ctrl.CssClass = "modalPopup";
            // The negative left margin is half the width: -300px against 600 pixels.
            @__ctrl.Attributes.Add("Style", "margin-left:-300px;margin-top:-250px;");
            // Five events are wired. ItemInserting and ItemUpdating run before sdsFlow's command
            // and can change the values or cancel. ItemDeleted, ItemInserted and ItemUpdated run
            // afterwards and receive the affected row count.
            @__ctrl.ItemDeleted -= new System.Web.UI.WebControls.FormViewDeletedEventHandler(this.fmvFlow_ItemDeleted);
            @__ctrl.ItemDeleted += new System.Web.UI.WebControls.FormViewDeletedEventHandler(this.fmvFlow_ItemDeleted);
            @__ctrl.ItemInserting -= new System.Web.UI.WebControls.FormViewInsertEventHandler(this.fmvFlow_ItemInserting);
            @__ctrl.ItemInserting += new System.Web.UI.WebControls.FormViewInsertEventHandler(this.fmvFlow_ItemInserting);
            @__ctrl.ItemUpdating -= new System.Web.UI.WebControls.FormViewUpdateEventHandler(this.fmvFlow_ItemUpdating);
            @__ctrl.ItemUpdating += new System.Web.UI.WebControls.FormViewUpdateEventHandler(this.fmvFlow_ItemUpdating);
            @__ctrl.ItemInserted -= new System.Web.UI.WebControls.FormViewInsertedEventHandler(this.fmvFlow_ItemInserted);
            @__ctrl.ItemInserted += new System.Web.UI.WebControls.FormViewInsertedEventHandler(this.fmvFlow_ItemInserted);
            @__ctrl.ItemUpdated -= new System.Web.UI.WebControls.FormViewUpdatedEventHandler(this.fmvFlow_ItemUpdated);
            @__ctrl.ItemUpdated += new System.Web.UI.WebControls.FormViewUpdatedEventHandler(this.fmvFlow_ItemUpdated);
            return @__ctrl;
        }
        
        /// <summary>
        /// Memo carries the form template text from tbxMemo.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Parameter @__BuildControl__control188() {
            System.Web.UI.WebControls.Parameter @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Parameter();
            @__ctrl.Name = "Memo";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Parameter @__BuildControl__control189() {
            System.Web.UI.WebControls.Parameter @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Parameter();
            @__ctrl.Name = "RuleReadText";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Parameter @__BuildControl__control190() {
            System.Web.UI.WebControls.Parameter @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Parameter();
            @__ctrl.Name = "RuleList";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Parameter @__BuildControl__control191() {
            System.Web.UI.WebControls.Parameter @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Parameter();
            @__ctrl.Name = "RuleListText";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Parameter @__BuildControl__control192() {
            System.Web.UI.WebControls.Parameter @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Parameter();
            @__ctrl.Name = "original_Code";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control187(System.Web.UI.WebControls.ParameterCollection @__ctrl) {
            System.Web.UI.WebControls.Parameter @__parameter1;
            @__parameter1 = this.@__BuildControl__control188();
            @__ctrl.Add(@__parameter1);
            System.Web.UI.WebControls.Parameter @__parameter2;
            @__parameter2 = this.@__BuildControl__control189();
            @__ctrl.Add(@__parameter2);
            System.Web.UI.WebControls.Parameter @__parameter3;
            @__parameter3 = this.@__BuildControl__control190();
            @__ctrl.Add(@__parameter3);
            System.Web.UI.WebControls.Parameter @__parameter4;
            @__parameter4 = this.@__BuildControl__control191();
            @__ctrl.Add(@__parameter4);
            System.Web.UI.WebControls.Parameter @__parameter5;
            @__parameter5 = this.@__BuildControl__control192();
            @__ctrl.Add(@__parameter5);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ControlParameter @__BuildControl__control194() {
            System.Web.UI.WebControls.ControlParameter @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ControlParameter();
            @__ctrl.Name = "Code";
            @__ctrl.ControlID = "ddlKind";
            @__ctrl.PropertyName = "SelectedValue";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control193(System.Web.UI.WebControls.ParameterCollection @__ctrl) {
            System.Web.UI.WebControls.ControlParameter @__parameter1;
            @__parameter1 = this.@__BuildControl__control194();
            @__ctrl.Add(@__parameter1);
        }
        
        /// <summary>
        /// Reads and writes the form-template fields of the selected workflow row. It has no insert
        /// or delete command, so it edits only a row that already exists.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.SqlDataSource @__BuildControlsdsForm() {
            System.Web.UI.WebControls.SqlDataSource @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.SqlDataSource();
            this.sdsForm = @__ctrl;
            @__ctrl.ID = "sdsForm";
            @__ctrl.OldValuesParameterFormatString = "original_{0}";
            @__ctrl.SelectCommand = "SELECT [Code], [Name],[Memo], [RuleReadText], [RuleList], [RuleListText] FROM [We" +
                "bOA_AffairKind] WHERE Code = @Code ORDER BY [Code]";
            // Updates only the four template columns of the row matched by its key and leaves the
            // step columns untouched.
            @__ctrl.UpdateCommand = "UPDATE [WebOA_AffairKind] SET [Memo] = @Memo, RuleReadText = @RuleReadText, Rule" +
                "List = @RuleList,RuleListText = @RuleListText WHERE [Code] = @original_Code";
            this.@__BuildControl__control187(@__ctrl.UpdateParameters);
            this.@__BuildControl__control193(@__ctrl.SelectParameters);
            @__ctrl.ConnectionString = System.Convert.ToString(System.Web.Compilation.ConnectionStringsExpressionBuilder.GetConnectionString("ConnWebOA"), System.Globalization.CultureInfo.CurrentCulture);
            return @__ctrl;
        }
        
        /// <summary>
        /// Workflow name shown in the form editor's title.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControl__control196() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lblName";
            @__ctrl.DataBinding += this.@__DataBinding__control196;
            return @__ctrl;
        }
        
        public void @__DataBinding__control196(object sender, System.EventArgs e) {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = ((System.Web.UI.WebControls.Label)(sender));
            System.Web.UI.WebControls.FormView Container;
            Container = ((System.Web.UI.WebControls.FormView)(@__ctrl.BindingContainer));
            if ((this.Page.GetDataItem() != null)) {
                @__ctrl.Text = System.Convert.ToString(this.Eval("Name"), System.Globalization.CultureInfo.CurrentCulture);
            }
        }
        
        /// <summary>
        /// Form-template editor. Its static id 'tbxMemo' lets client script address it by that
        /// plain id; the box is 320 pixels tall.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControl__control197() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "tbxMemo";
            @__ctrl.ClientIDMode = System.Web.UI.ClientIDMode.Static;
            @__ctrl.TextMode = System.Web.UI.WebControls.TextBoxMode.MultiLine;
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(99.8, System.Web.UI.WebControls.UnitType.Percentage);
            @__ctrl.Height = new System.Web.UI.WebControls.Unit(320, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.DataBinding += this.@__DataBinding__control197;
            return @__ctrl;
        }
        
        public void @__DataBinding__control197(object sender, System.EventArgs e) {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = ((System.Web.UI.WebControls.TextBox)(sender));
            System.Web.UI.WebControls.FormView Container;
            Container = ((System.Web.UI.WebControls.FormView)(@__ctrl.BindingContainer));
            if ((this.Page.GetDataItem() != null)) {
                @__ctrl.Text = System.Convert.ToString(this.Eval("Memo"), System.Globalization.CultureInfo.CurrentCulture);
            }
        }
        
        /// <summary>
        /// Field-name list, captioned 'field names' with the example ['A','B'], saved as
        /// RuleReadText.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControl__control198() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "tbxRuleReadText";
            @__ctrl.ClientIDMode = System.Web.UI.ClientIDMode.Static;
            @__ctrl.TextMode = System.Web.UI.WebControls.TextBoxMode.MultiLine;
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(100, System.Web.UI.WebControls.UnitType.Percentage);
            @__ctrl.Height = new System.Web.UI.WebControls.Unit(30, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.DataBinding += this.@__DataBinding__control198;
            return @__ctrl;
        }
        
        public void @__DataBinding__control198(object sender, System.EventArgs e) {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = ((System.Web.UI.WebControls.TextBox)(sender));
            System.Web.UI.WebControls.FormView Container;
            Container = ((System.Web.UI.WebControls.FormView)(@__ctrl.BindingContainer));
            if ((this.Page.GetDataItem() != null)) {
                @__ctrl.Text = System.Convert.ToString(this.Eval("RuleReadText"), System.Globalization.CultureInfo.CurrentCulture);
            }
        }
        
        /// <summary>
        /// Static help text. A Literal writes its Text as raw HTML, so the &lt;b&gt; tags render
        /// bold. The text describes template placeholders, such as {A,B,C} for a drop-down list and
        /// {0} to {9} for validation types and auto-fill.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Literal @__BuildControl__control199() {
            System.Web.UI.WebControls.Literal @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Literal();
            @__ctrl.TemplateControl = this;
            @__ctrl.ID = "ltlTip";
            @__ctrl.Text = "<b>表单项生成规则：</b>表格空单元格生成选填文本框，{}及{ }生成选填和必填文本区，{A,B,C}" +
                "生成下拉列表框；{}中二位数字及其他字符生成文本框的初始值。<b>有效性验证规则：</b>必填且验证类型 {0}文本，{1}数值，{2}整数，{3}日期，" +
                "{4}选填日期，{5}日期时间，{6}系统编号，{7}图片；自动填写 {8}姓名，{9}部门。";
            return @__ctrl;
        }
        
        /// <summary>
        /// 'Auto number' box, saved as RuleList.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControl__control200() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "tbxRuleList";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(40, System.Web.UI.WebControls.UnitType.Percentage);
            @__ctrl.CssClass = "border";
            @__ctrl.DataBinding += this.@__DataBinding__control200;
            return @__ctrl;
        }
        
        public void @__DataBinding__control200(object sender, System.EventArgs e) {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = ((System.Web.UI.WebControls.TextBox)(sender));
            System.Web.UI.WebControls.FormView Container;
            Container = ((System.Web.UI.WebControls.FormView)(@__ctrl.BindingContainer));
            if ((this.Page.GetDataItem() != null)) {
                @__ctrl.Text = System.Convert.ToString(this.Eval("RuleList"), System.Globalization.CultureInfo.CurrentCulture);
            }
        }
        
        /// <summary>
        /// 'Number prefix' box, saved as RuleListText.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControl__control201() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "tbxRuleListText";
            @__ctrl.CssClass = "border";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(40, System.Web.UI.WebControls.UnitType.Percentage);
            @__ctrl.DataBinding += this.@__DataBinding__control201;
            return @__ctrl;
        }
        
        public void @__DataBinding__control201(object sender, System.EventArgs e) {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = ((System.Web.UI.WebControls.TextBox)(sender));
            System.Web.UI.WebControls.FormView Container;
            Container = ((System.Web.UI.WebControls.FormView)(@__ctrl.BindingContainer));
            if ((this.Page.GetDataItem() != null)) {
                @__ctrl.Text = System.Convert.ToString(this.Eval("RuleListText"), System.Globalization.CultureInfo.CurrentCulture);
            }
        }
        
        /// <summary>
        /// Save button for the form template; CommandName 'Update' runs sdsForm's UpdateCommand.
        /// Validation is off, so the required name in the always-present step form cannot block the
        /// save.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Button @__BuildControl__control202() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "btnSave";
            @__ctrl.CausesValidation = false;
            @__ctrl.CommandName = "Update";
            @__ctrl.Text = " 保 存 ";
            return @__ctrl;
        }
        
        /// <summary>
        /// Form editor body: a title bar whose close cell hides the popup with jQuery by its static
        /// id 'fmvForm', followed by the template box, the field names, the help text, the
        /// numbering boxes and the save button.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control195(System.Web.UI.Control @__ctrl) {
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                <dl id=\"modalPopupTitle\" class=\"modalPopupTitle\">\r\n                    <dt>设置" +
                        "表单："));
            System.Web.UI.WebControls.Label @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control196();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</dt>\r\n                    <dd class=\"modalPopupClose\" onclick=\"$(\'#fmvFor" +
                        "m\').hide();\"></dd>\r\n                </dl>\r\n                "));
            System.Web.UI.WebControls.TextBox @__ctrl2;
            @__ctrl2 = this.@__BuildControl__control197();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                <dl class=\"dl\">\r\n                    <dt>\r\n                       &" +
                        "nbsp;字段名称&nbsp;<br />\r\n                       &nbsp;[\'A\',\'B\']&nbsp;\r\n  " +
                        "                  </dt>\r\n                    <dt class=\"pct90\">     \r\n " +
                        "                        "));
            System.Web.UI.WebControls.TextBox @__ctrl3;
            @__ctrl3 = this.@__BuildControl__control198();
            @__parser.AddParsedSubObject(@__ctrl3);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                    </dt>\r\n                </dl>                 \r\n " +
                        "               <div class=\"clear tip\">\r\n                    "));
            System.Web.UI.WebControls.Literal @__ctrl4;
            @__ctrl4 = this.@__BuildControl__control199();
            @__parser.AddParsedSubObject(@__ctrl4);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                </div>\r\n                <ul class=\"ul\">\r\n            " +
                        "        <li class=\"li\">\r\n                        自动编号 "));
            System.Web.UI.WebControls.TextBox @__ctrl5;
            @__ctrl5 = this.@__BuildControl__control200();
            @__parser.AddParsedSubObject(@__ctrl5);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("&nbsp;\r\n                        编号前缀 "));
            System.Web.UI.WebControls.TextBox @__ctrl6;
            @__ctrl6 = this.@__BuildControl__control201();
            @__parser.AddParsedSubObject(@__ctrl6);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                    </li>\r\n                    <li class=" +
                        "\"form_foot aligncenter\">\r\n                        "));
            System.Web.UI.WebControls.Button @__ctrl7;
            @__ctrl7 = this.@__BuildControl__control202();
            @__parser.AddParsedSubObject(@__ctrl7);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                    </li>\r\n                </ul>\r\n            "));
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public System.Collections.Specialized.IOrderedDictionary @__ExtractValues__control195(System.Web.UI.Control @__container) {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = ((System.Web.UI.WebControls.Label)(@__container.FindControl("lblName")));
            System.Web.UI.WebControls.TextBox @__ctrl1;
            @__ctrl1 = ((System.Web.UI.WebControls.TextBox)(@__container.FindControl("tbxMemo")));
            System.Web.UI.WebControls.TextBox @__ctrl2;
            @__ctrl2 = ((System.Web.UI.WebControls.TextBox)(@__container.FindControl("tbxRuleReadText")));
            System.Web.UI.WebControls.TextBox @__ctrl3;
            @__ctrl3 = ((System.Web.UI.WebControls.TextBox)(@__container.FindControl("tbxRuleList")));
            System.Web.UI.WebControls.TextBox @__ctrl4;
            @__ctrl4 = ((System.Web.UI.WebControls.TextBox)(@__container.FindControl("tbxRuleListText")));
            System.Collections.Specialized.OrderedDictionary extractedValues;
            extractedValues = new System.Collections.Specialized.OrderedDictionary();
            if ((@__ctrl != null)) {
                extractedValues["Name"] = @__ctrl.Text;
            }
            if ((@__ctrl1 != null)) {
                extractedValues["Memo"] = @__ctrl1.Text;
            }
            if ((@__ctrl2 != null)) {
                extractedValues["RuleReadText"] = @__ctrl2.Text;
            }
            if ((@__ctrl3 != null)) {
                extractedValues["RuleList"] = @__ctrl3.Text;
            }
            if ((@__ctrl4 != null)) {
                extractedValues["RuleListText"] = @__ctrl4.Text;
            }
            return extractedValues;
        }
        
        /// <summary>
        /// Form-template editor FormView in Edit mode over sdsForm, with Code as its key. It is 754
        /// pixels wide and styled as a popup like the step editor.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.FormView @__BuildControlfmvForm() {
            System.Web.UI.WebControls.FormView @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.FormView();
            this.fmvForm = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.EditItemTemplate = new System.Web.UI.CompiledBindableTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control195), new System.Web.UI.ExtractTemplateValuesMethod(this.@__ExtractValues__control195));
            @__ctrl.ID = "fmvForm";
            @__ctrl.DataKeyNames = new string[] {
                    "Code"};
            @__ctrl.DefaultMode = System.Web.UI.WebControls.FormViewMode.Edit;
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(754, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.ClientIDMode = System.Web.UI.ClientIDMode.Static;
            @__ctrl.CellPadding = 0;
            @__ctrl.DataSourceID = "sdsForm";
            // Built hidden. A hidden data-bound control is not pre-rendered, so it does not bind
            // and sdsForm runs no select until the control is made visible.
            @__ctrl.Visible = false;
            @__ctrl.CssClass = "modalPopup";
            // -377px is half of the 754-pixel width.
            @__ctrl.Attributes.Add("Style", "margin-left:-377px;margin-top:-250px;");
            return @__ctrl;
        }
        
        /// <summary>
        /// Report template text, taken from tbxReport.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Parameter @__BuildControl__control204() {
            System.Web.UI.WebControls.Parameter @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Parameter();
            @__ctrl.Name = "tplReport";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Parameter @__BuildControl__control205() {
            System.Web.UI.WebControls.Parameter @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Parameter();
            @__ctrl.Name = "original_Code";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control203(System.Web.UI.WebControls.ParameterCollection @__ctrl) {
            System.Web.UI.WebControls.Parameter @__parameter1;
            @__parameter1 = this.@__BuildControl__control204();
            @__ctrl.Add(@__parameter1);
            System.Web.UI.WebControls.Parameter @__parameter2;
            @__parameter2 = this.@__BuildControl__control205();
            @__ctrl.Add(@__parameter2);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ControlParameter @__BuildControl__control207() {
            System.Web.UI.WebControls.ControlParameter @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ControlParameter();
            @__ctrl.Name = "Code";
            @__ctrl.ControlID = "ddlKind";
            @__ctrl.PropertyName = "SelectedValue";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control206(System.Web.UI.WebControls.ParameterCollection @__ctrl) {
            System.Web.UI.WebControls.ControlParameter @__parameter1;
            @__parameter1 = this.@__BuildControl__control207();
            @__ctrl.Add(@__parameter1);
        }
        
        /// <summary>
        /// Reads and updates tplReport on the selected workflow row; it has no insert or delete
        /// command.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.SqlDataSource @__BuildControlsdsReport() {
            System.Web.UI.WebControls.SqlDataSource @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.SqlDataSource();
            this.sdsReport = @__ctrl;
            @__ctrl.ID = "sdsReport";
            @__ctrl.OldValuesParameterFormatString = "original_{0}";
            @__ctrl.SelectCommand = "SELECT [Code], [Name],[tplReport] FROM [WebOA_AffairKind] WHERE Code = @Code ORD" +
                "ER BY [Code]";
            // Writes only tplReport, on the row matched by the key.
            @__ctrl.UpdateCommand = "UPDATE [WebOA_AffairKind] SET [tplReport] = @tplReport WHERE [Code] = @original_Co" +
                "de";
            this.@__BuildControl__control203(@__ctrl.UpdateParameters);
            this.@__BuildControl__control206(@__ctrl.SelectParameters);
            @__ctrl.ConnectionString = System.Convert.ToString(System.Web.Compilation.ConnectionStringsExpressionBuilder.GetConnectionString("ConnWebOA"), System.Globalization.CultureInfo.CurrentCulture);
            return @__ctrl;
        }
        
        /// <summary>
        /// Workflow name shown in the report editor's title.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControl__control209() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lblName";
            @__ctrl.DataBinding += this.@__DataBinding__control209;
            return @__ctrl;
        }
        
        public void @__DataBinding__control209(object sender, System.EventArgs e) {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = ((System.Web.UI.WebControls.Label)(sender));
            System.Web.UI.WebControls.FormView Container;
            Container = ((System.Web.UI.WebControls.FormView)(@__ctrl.BindingContainer));
            if ((this.Page.GetDataItem() != null)) {
                @__ctrl.Text = System.Convert.ToString(this.Eval("Name"), System.Globalization.CultureInfo.CurrentCulture);
            }
        }
        
        /// <summary>
        /// Report-template editor with the static id 'tbxReport', 420 pixels tall.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControl__control210() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "tbxReport";
            @__ctrl.ClientIDMode = System.Web.UI.ClientIDMode.Static;
            @__ctrl.TextMode = System.Web.UI.WebControls.TextBoxMode.MultiLine;
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(99.8, System.Web.UI.WebControls.UnitType.Percentage);
            @__ctrl.Height = new System.Web.UI.WebControls.Unit(420, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.DataBinding += this.@__DataBinding__control210;
            return @__ctrl;
        }
        
        public void @__DataBinding__control210(object sender, System.EventArgs e) {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = ((System.Web.UI.WebControls.TextBox)(sender));
            System.Web.UI.WebControls.FormView Container;
            Container = ((System.Web.UI.WebControls.FormView)(@__ctrl.BindingContainer));
            if ((this.Page.GetDataItem() != null)) {
                @__ctrl.Text = System.Convert.ToString(this.Eval("tplReport"), System.Globalization.CultureInfo.CurrentCulture);
            }
        }
        
        /// <summary>
        /// Help text: '{n}' in the report template shows the n-th data item.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Literal @__BuildControl__control211() {
            System.Web.UI.WebControls.Literal @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Literal();
            @__ctrl.TemplateControl = this;
            @__ctrl.ID = "ltlTip";
            @__ctrl.Text = "<b>报表生成规则：</b>{n}——显示第n项数据";
            return @__ctrl;
        }
        
        /// <summary>
        /// Save button for the report template, writing through sdsReport's UpdateCommand.
        /// Validation is off, so the step form's required name cannot block it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Button @__BuildControl__control212() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "btnSave";
            @__ctrl.CausesValidation = false;
            @__ctrl.CommandName = "Update";
            @__ctrl.Text = " 保 存 ";
            return @__ctrl;
        }
        
        /// <summary>
        /// Report editor body: a title bar with a close cell that hides '#fmvReport' by its static
        /// id, then the template box, the help text and the save button.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control208(System.Web.UI.Control @__ctrl) {
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                <dl id=\"modalPopupTitle\" class=\"modalPopupTitle\">\r\n                    <dt>设置" +
                        "报表："));
            System.Web.UI.WebControls.Label @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control209();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</dt>\r\n                    <dd class=\"modalPopupClose\" onclick=\"$(\'#fmvRep" +
                        "ort\').hide();\"></dd>\r\n                </dl>\r\n                "));
            System.Web.UI.WebControls.TextBox @__ctrl2;
            @__ctrl2 = this.@__BuildControl__control210();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("                \r\n                <div class=\"clear tip\">\r\n                 " +
                        "   "));
            System.Web.UI.WebControls.Literal @__ctrl3;
            @__ctrl3 = this.@__BuildControl__control211();
            @__parser.AddParsedSubObject(@__ctrl3);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                </div>\r\n                <ul class=\"ul\">\r\n                    <" +
                        "li class=\"form_foot aligncenter\">\r\n                        "));
            System.Web.UI.WebControls.Button @__ctrl4;
            @__ctrl4 = this.@__BuildControl__control212();
            @__parser.AddParsedSubObject(@__ctrl4);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                    </li>\r\n                </ul>\r\n            "));
        }
        
        /// <summary>
        /// Collects Name and tplReport; only tplReport is named in UpdateCommand.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public System.Collections.Specialized.IOrderedDictionary @__ExtractValues__control208(System.Web.UI.Control @__container) {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = ((System.Web.UI.WebControls.Label)(@__container.FindControl("lblName")));
            System.Web.UI.WebControls.TextBox @__ctrl1;
            @__ctrl1 = ((System.Web.UI.WebControls.TextBox)(@__container.FindControl("tbxReport")));
            System.Collections.Specialized.OrderedDictionary extractedValues;
            extractedValues = new System.Collections.Specialized.OrderedDictionary();
            if ((@__ctrl != null)) {
                extractedValues["Name"] = @__ctrl.Text;
            }
            if ((@__ctrl1 != null)) {
                extractedValues["tplReport"] = @__ctrl1.Text;
            }
            return extractedValues;
        }
        
        /// <summary>
        /// Report editor FormView, built hidden in Edit mode over sdsReport with Code as its key.
        /// It uses the same popup width and margins as the form editor.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.FormView @__BuildControlfmvReport() {
            System.Web.UI.WebControls.FormView @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.FormView();
            this.fmvReport = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.EditItemTemplate = new System.Web.UI.CompiledBindableTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control208), new System.Web.UI.ExtractTemplateValuesMethod(this.@__ExtractValues__control208));
            @__ctrl.ID = "fmvReport";
            @__ctrl.DataKeyNames = new string[] {
                    "Code"};
            @__ctrl.DefaultMode = System.Web.UI.WebControls.FormViewMode.Edit;
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(754, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.ClientIDMode = System.Web.UI.ClientIDMode.Static;
            @__ctrl.CellPadding = 0;
            @__ctrl.DataSourceID = "sdsReport";
            @__ctrl.Visible = false;
            @__ctrl.CssClass = "modalPopup";
            @__ctrl.Attributes.Add("Style", "margin-left:-377px;margin-top:-250px;");
            return @__ctrl;
        }
        
        /// <summary>
        /// Server form that holds everything on the page. On submit it calls parent.popup with only
        /// this frame's window and returns true, so the submit goes ahead. The page therefore has
        /// to run inside a frame whose parent defines popup.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlform1() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.form1 = @__ctrl;
            @__ctrl.ID = "form1";
            @__ctrl.Attributes.Add("onsubmit", "parent.popup(window.frameElement.contentWindow);return true;");
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // Children are added in markup order, each data source just before the control that
            // binds to it. DataSourceID is resolved by id when binding, so this order matters for
            // rendering only.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n        "));
            System.Web.UI.WebControls.SqlDataSource @__ctrl1;
            @__ctrl1 = this.@__BuildControlSqlDataSource1();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n        <dl class=\"dl form_bar\">\r\n            <dt>流程：\r\n          " +
                        "      "));
            System.Web.UI.WebControls.DropDownList @__ctrl2;
            @__ctrl2 = this.@__BuildControlddlKind();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                &nbsp;"));
            System.Web.UI.WebControls.Label @__ctrl3;
            @__ctrl3 = this.@__BuildControllblTotal();
            @__parser.AddParsedSubObject(@__ctrl3);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n            </dt>\r\n            <dt>\r\n                &nbsp;"));
            System.Web.UI.WebControls.LinkButton @__ctrl4;
            @__ctrl4 = this.@__BuildControllbtNewNode();
            @__parser.AddParsedSubObject(@__ctrl4);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                &nbsp;"));
            System.Web.UI.WebControls.LinkButton @__ctrl5;
            @__ctrl5 = this.@__BuildControllbtSetForm();
            @__parser.AddParsedSubObject(@__ctrl5);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                &nbsp;"));
            System.Web.UI.WebControls.LinkButton @__ctrl6;
            @__ctrl6 = this.@__BuildControlLinkSetReport();
            @__parser.AddParsedSubObject(@__ctrl6);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n            </dt>\r\n            <dd>\r\n                    "));
            System.Web.UI.WebControls.Label @__ctrl7;
            @__ctrl7 = this.@__BuildControllblKeyword();
            @__parser.AddParsedSubObject(@__ctrl7);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                "));
            System.Web.UI.WebControls.TextBox @__ctrl8;
            @__ctrl8 = this.@__BuildControltbxKeyword();
            @__parser.AddParsedSubObject(@__ctrl8);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                "));
            System.Web.UI.WebControls.Button @__ctrl9;
            @__ctrl9 = this.@__BuildControlbtnSearch();
            @__parser.AddParsedSubObject(@__ctrl9);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n            </dd>\r\n        </dl>\r\n        "));
            // The grid comes after the toolbar and before the three editor blocks, each of which
            // follows its own data source.
            System.Web.UI.WebControls.GridView @__ctrl10;
            @__ctrl10 = this.@__BuildControlGridView1();
            @__parser.AddParsedSubObject(@__ctrl10);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n        \r\n        "));
            System.Web.UI.WebControls.SqlDataSource @__ctrl11;
            @__ctrl11 = this.@__BuildControlsdsFlow();
            @__parser.AddParsedSubObject(@__ctrl11);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n        "));
            System.Web.UI.WebControls.FormView @__ctrl12;
            @__ctrl12 = this.@__BuildControlfmvFlow();
            @__parser.AddParsedSubObject(@__ctrl12);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n        \r\n        "));
            System.Web.UI.WebControls.SqlDataSource @__ctrl13;
            @__ctrl13 = this.@__BuildControlsdsForm();
            @__parser.AddParsedSubObject(@__ctrl13);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n        "));
            System.Web.UI.WebControls.FormView @__ctrl14;
            @__ctrl14 = this.@__BuildControlfmvForm();
            @__parser.AddParsedSubObject(@__ctrl14);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n        \r\n        "));
            System.Web.UI.WebControls.SqlDataSource @__ctrl15;
            @__ctrl15 = this.@__BuildControlsdsReport();
            @__parser.AddParsedSubObject(@__ctrl15);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n        "));
            System.Web.UI.WebControls.FormView @__ctrl16;
            @__ctrl16 = this.@__BuildControlfmvReport();
            @__parser.AddParsedSubObject(@__ctrl16);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n    "));
            return @__ctrl;
        }
        
        /// <summary>
        /// InitializeCulture runs first, so culture settings apply before any control is created.
        /// Then the doctype and html literals, the head and the form are added in document order.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.app_oa_affair_adm_flow_aspx @__ctrl) {
            this.InitializeCulture();
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n<!DOCTYPE html>\r\n<html>\r\n"));
            System.Web.UI.HtmlControls.HtmlHead @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control2();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n<body>\r\n    "));
            System.Web.UI.HtmlControls.HtmlForm @__ctrl2;
            @__ctrl2 = this.@__BuildControlform1();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n</body>\r\n</html>\r\n"));
        }
        
        /// <summary>
        /// Order matters here. The string-resource pointer is set before the control tree is built,
        /// because building creates resource-based literals that read from it; the file
        /// dependencies are added afterwards.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            base.SetStringResourcePointer(global::ASP.app_oa_affair_adm_flow_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            base.AddWrappedFileDependencies(global::ASP.app_oa_affair_adm_flow_aspx.@__fileDependencies);
        }
        
        /// <summary>
        /// Fixed hash that the page framework uses to identify this page type, for example when
        /// checking posted view state.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 800564302;
        }
        
        /// <summary>
        /// Passes each request to the base Page pipeline, which runs the page's life cycle.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
#pragma warning restore 1591

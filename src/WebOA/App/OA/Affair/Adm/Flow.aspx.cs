/*
 * Edits the steps of one approval workflow. ddlKind picks the workflow, and GridView1 lists its
 * step rows through SqlDataSource1. The command handlers show one of three form views and hide the
 * other two: fmvFlow holds a step, while fmvForm and fmvReport hold the workflow's templates. Step
 * inserts and updates go through fmvFlow. Its inserting and updating handlers fill in ParentId,
 * Code and Target, and its inserted, updated and deleted handlers hide it and rebind the grid. The
 * insert and delete handlers are virtual so that Admin/Kind can change them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace WebOA.App.OA.Affair.Adm
{
    /// <summary>
    /// Steps of one approval workflow: the grid of WebOA_AffairKind rows under the chosen
    /// workflow, the step editor, and the form and report templates of the workflow row.
    /// Admin/Kind.aspx is the same page with new and copy workflow added.
    /// </summary>
    public partial class Flow : Page
    {
        /// <summary>
        /// Concatenated into SQL text here and in Kind, and passed to Lib.NewCode, so it must name
        /// the table whose four-digit codes nest workflows and steps.
        /// </summary>
        protected const string Table = "WebOA_AffairKind";

        protected HtmlForm form1;
        protected SqlDataSource SqlDataSource1, sdsFlow, sdsForm, sdsReport;
        protected DropDownList ddlKind;
        protected Label lblTotal, lblKeyword;
        protected TextBox tbxKeyword;
        protected Button btnSearch;
        protected LinkButton lbtNewNode, lbtSetForm, LinkSetReport;
        protected GridView GridView1;
        protected FormView fmvFlow, fmvForm, fmvReport;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Bound only on the first request, so a postback keeps the user's workflow choice;
                // fmvFlow stays hidden until a new or edit command.
                ddlKind.DataBind();
                fmvFlow.Visible = false;
            }
            // The null check allows markup without lbtNewNode. These buttons are rebound on every
            // request, postbacks included, so whatever they bind follows the current ddlKind
            // choice.
            if (lbtNewNode != null) lbtNewNode.DataBind();
            lbtSetForm.DataBind();
            LinkSetReport.DataBind();
        }

        protected void SqlDataSource1_Selected(object sender, SqlDataSourceStatusEventArgs e)
        {
            // AffectedRows is the number of rows the select returned, so the label counts the
            // steps listed.
            lblTotal.Text = "共 " + e.AffectedRows + " 个节点";
        }

        protected void GridView1_DataBound(object sender, EventArgs e)
        {
            // BottomPagerRow is null when paging is off, hence the check; otherwise the row is
            // forced visible.
            if (GridView1.BottomPagerRow != null) GridView1.BottomPagerRow.Visible = true;
        }

        protected void lbtNewNode_Command(object sender, CommandEventArgs e)
        {
            ShowFlow(FormViewMode.Insert);
        }

        protected void lbtEdit_Command(object sender, CommandEventArgs e)
        {
            // Must be set before ShowFlow binds the view; otherwise the edit view loads the step
            // of the previous parameter value.
            sdsFlow.SelectParameters["Code"].DefaultValue = e.CommandArgument.ToString();
            ShowFlow(FormViewMode.Edit);
        }

        protected void ShowFlow(FormViewMode mode)
        {
            // ChangeMode runs before DataBind so that the template bound is the one for the new
            // mode.
            fmvForm.Visible = fmvReport.Visible = false;
            fmvFlow.ChangeMode(mode);
            fmvFlow.DataBind();
            fmvFlow.Visible = true;
        }

        protected void lbtSetForm_Command(object sender, CommandEventArgs e)
        {
            fmvFlow.Visible = fmvReport.Visible = false;
            fmvForm.Visible = true;
        }

        protected void lbtSetReport_Command(object sender, CommandEventArgs e)
        {
            fmvFlow.Visible = fmvForm.Visible = false;
            fmvReport.Visible = true;
        }

        /// <summary>Seal image of the step: cleared, replaced by the upload, or kept.</summary>
        protected void sdsFlow_ImageData(object sender, SqlDataSourceCommandEventArgs e)
        {
            // Three outcomes: a checked empty box sends Image NULL with ImageType ""; a posted
            // file sends its bytes and content type; neither sends NULL for both. @Image is added
            // here, but @ImageType must already be on the command, or the indexer throws.
            FileUpload upload = (FileUpload)fmvFlow.FindControl("fupImage");
            CheckBox empty = (CheckBox)fmvFlow.FindControl("cbxImageEmpty");
            SqlParameter image = new SqlParameter("@Image", SqlDbType.Image);
            image.Value = DBNull.Value;
            object type = DBNull.Value;
            // The empty box wins over an upload sent in the same post.
            if (empty != null && empty.Checked)
            {
                type = "";
            }
            else if (upload != null && upload.HasFile)
            {
                image.Value = upload.FileBytes;
                type = upload.PostedFile.ContentType;
            }
            e.Command.Parameters.Add(image);
            ((SqlParameter)e.Command.Parameters["@ImageType"]).Value = type;
        }

        /// <summary>
        /// The attribute only stops editing in the browser; the field's value is still posted and
        /// saved.
        /// </summary>
        protected void Readonly_Init(object sender, EventArgs e)
        {
            ((WebControl)sender).Attributes["readonly"] = "true";
        }

        /// <summary>
        /// Checks the box as the control initializes, before any data binding of the view.
        /// </summary>
        protected void cbxCensor_Init(object sender, EventArgs e)
        {
            ((CheckBox)sender).Checked = true;
        }

        protected void lbxTarget_DataBound(object sender, EventArgs e)
        {
            // With no data item there is no row to read, and the list keeps the selection it has.
            DataRowView row = fmvFlow.DataItem as DataRowView;
            if (row == null) return;
            // Commas on both sides keep one code from matching inside another: Target
            // "00030002,00030004" becomes ",00030002,00030004,", which selects exactly the items
            // 00030002 and 00030004.
            string target = "," + row["Target"] + ",";
            foreach (ListItem item in ((ListBox)sender).Items)
            {
                item.Selected = target.Contains("," + item.Value + ",");
            }
        }

        /// <summary>The selected targets as a comma list.</summary>
        protected string Target()
        {
            List<string> codes = new List<string>();
            foreach (ListItem item in ((ListBox)fmvFlow.FindControl("lbxTarget")).Items)
            {
                if (item.Selected) codes.Add(item.Value);
            }
            // "0000" stands for no selection; Lib.NextNode treats it like an empty Target and
            // falls back to the next step by OrderNo. Two selected codes give "00030002,00030004".
            return codes.Count == 0 ? "0000" : string.Join(",", codes);
        }

        protected virtual void fmvFlow_ItemInserting(object sender, FormViewInsertEventArgs e)
        {
            // ParentId is the Id of the workflow row whose Code is the chosen value; Rows[0]
            // throws if that row is gone. The new code is the next four-digit child, so workflow
            // "0003" with steps up to "00030005" gets "00030006".
            e.Values["ParentId"] = Lib.Query("SELECT Id FROM " + Table + " WHERE Code = @Code", Lib.Param("@Code", ddlKind.SelectedValue)).Rows[0][0];
            e.Values["Code"] = Lib.NewCode(Table, ddlKind.SelectedValue);
            e.Values["Target"] = Target();
        }

        protected void fmvFlow_ItemUpdating(object sender, FormViewUpdateEventArgs e)
        {
            // Target is rebuilt from the list box on update as well, so the stored list matches
            // the current selection.
            e.NewValues["Target"] = Target();
        }

        protected virtual void fmvFlow_ItemInserted(object sender, FormViewInsertedEventArgs e)
        {
            // Rebinding the grid makes the new step appear.
            fmvFlow.Visible = false;
            GridView1.DataBind();
        }

        protected virtual void fmvFlow_ItemUpdated(object sender, FormViewUpdatedEventArgs e)
        {
            // The hidden view keeps the edit controls it posted with, so it stays in edit mode.
            e.KeepInEditMode = true;
            fmvFlow.Visible = false;
            GridView1.DataBind();
        }

        protected virtual void fmvFlow_ItemDeleted(object sender, FormViewDeletedEventArgs e)
        {
            // Rebinding the grid drops the deleted step from the list.
            fmvFlow.Visible = false;
            GridView1.DataBind();
        }
    }
}

/*
 * Extends the Flow page with a command that creates a workflow and a command that copies one. The
 * NewFlow flag lives in view state across the postback between clicking new and submitting. While
 * it is set, the inserting handler makes a top-level row with ParentId 0 and a four-digit code,
 * and the inserted handler reloads the workflow list and selects the new row. Copy duplicates, in
 * SQL, the workflow row and every row under its code, then points the copied rows below it at the
 * new workflow row.
 */
using System;
using System.Web.UI.WebControls;

namespace WebOA.App.OA.Affair.Admin
{
    /// <summary>
    /// Workflow administration: the step page of Adm/Flow.aspx, plus a new workflow and a copy
    /// of the chosen workflow with all its steps.
    /// </summary>
    public partial class Kind : Adm.Flow
    {
        protected LinkButton lbtNew, lbtCopy;

        private bool NewFlow
        {
            // A present key means true; setting false removes the key.
            get { return ViewState["NewFlow"] != null; }
            set { if (value) ViewState["NewFlow"] = true; else ViewState.Remove("NewFlow"); }
        }

        protected void lbtNew_Command(object sender, CommandEventArgs e)
        {
            NewFlow = true;
            ShowFlow(FormViewMode.Insert);
        }

        protected override void fmvFlow_ItemInserting(object sender, FormViewInsertEventArgs e)
        {
            if (!NewFlow)
            {
                base.fmvFlow_ItemInserting(sender, e);
                return;
            }
            // A workflow is a top row, with ParentId 0, which Lib.MyCode lists as a kind. Its code
            // is the next free four-digit code, so "0007" as the highest gives "0008".
            e.Values["ParentId"] = 0;
            e.Values["Code"] = Lib.NewCode(Table, "");
            e.Values["Target"] = Target();
        }

        protected override void fmvFlow_ItemInserted(object sender, FormViewInsertedEventArgs e)
        {
            // e.Values carries the code set in the inserting handler, so the new workflow becomes
            // the selection.
            if (NewFlow) SelectKind(e.Values["Code"].ToString());
            base.fmvFlow_ItemInserted(sender, e);
        }

        protected override void fmvFlow_ItemDeleted(object sender, FormViewDeletedEventArgs e)
        {
            // The deleted row may have been a workflow, so the list is reloaded; the old selection
            // is kept only if it still exists.
            SelectKind(ddlKind.SelectedValue);
            base.fmvFlow_ItemDeleted(sender, e);
        }

        /// <summary>Reloads the workflow list and selects code when it is still there.</summary>
        private void SelectKind(string code)
        {
            // Clearing the flag makes the next insert a step again.
            NewFlow = false;
            // Cleared first so the list holds only the freshly bound rows.
            ddlKind.Items.Clear();
            ddlKind.DataBind();
            if (ddlKind.Items.FindByValue(code) != null) ddlKind.SelectedValue = code;
            lbtSetForm.DataBind();
            LinkSetReport.DataBind();
        }

        /// <summary>Copies the chosen workflow and its steps under the next free workflow code.</summary>
        protected void lbtCopy_Click(object sender, EventArgs e)
        {
            string code = ddlKind.SelectedValue;
            // With no workflow chosen there is nothing to copy.
            if (code == "") return;
            string copy = Lib.NewCode(Table, "");
            const string fields = "Name, OrderNo, Censor, Total, RuleRead, RuleReadText, RuleWrite, RuleWriteText, RuleManage, RuleManageText, RuleModify, RuleModifyText, RuleList, RuleListText, Priority, Url, Memo, Comment, Script, tplReport, Image, ImageType";
            // Example: code "0002" and copy "0005". Row "0002" becomes "0005" and step "00020001"
            // becomes "00050001". Target "00020003,9999" is first prefixed to ",00020003,9999";
            // replacing ",0002" gives ",00050003,9999", and dropping the first character leaves
            // "00050003,9999". ParentId is copied as is, so the copied steps still point at the
            // old workflow until the next statement.
            Lib.Execute("INSERT INTO " + Table + " (ParentId, Code, Target, " + fields + ") SELECT ParentId, @Copy + SUBSTRING(Code, LEN(@Code) + 1, 50), SUBSTRING(REPLACE(',' + Target, ',' + @Code, ',' + @Copy), 2, 200), " + fields
                + " FROM " + Table + " WHERE Code LIKE @Code + '%' ORDER BY Code", Lib.Param("@Code", code), Lib.Param("@Copy", copy));
            // Every copied row below the new workflow gets the Id of the copied workflow row; that
            // row keeps its copied ParentId.
            Lib.Execute("UPDATE " + Table + " SET ParentId = (SELECT Id FROM " + Table + " WHERE Code = @Copy) WHERE Code LIKE @Copy + '%' AND Code <> @Copy",
                Lib.Param("@Copy", copy));
            // Selects the copy and rebinds the links and the grid so that its steps show.
            SelectKind(copy);
            GridView1.DataBind();
        }
    }
}

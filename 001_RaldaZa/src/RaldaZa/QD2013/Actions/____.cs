using DevExpress.Spreadsheet;
using DevExpress.Utils;
using RaldaZa.Framework.Core;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.Actions
{
    /// <summary>
    /// Audit conversion; the flags record whether the run was cancelled and whether it succeeded.
    /// </summary>
    [Cmd("工程.审核")]
    public class 工程审核 : DocumentWorkspaceAction
    {
        private bool isCancel = false;

        private bool isSuccess = false;

        /// <summary>
        /// Turns a budget estimate into an audit (Document.IsCheck) and an audit back into a budget
        /// estimate, then saves the project; a workspace without a project is left as it is.
        /// </summary>
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            var document = workspace.Document;
            isCancel = document == null;
            if (isCancel)
            {
                return null;
            }

            document.IsCheck = !document.IsCheck;
            isSuccess = workspace.DoSave();
            return null;
        }
    }
}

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
        /// The state a conversion turns the project into (编制转审核 true, 审核转编制 false); null: the other one.
        /// </summary>
        protected bool? IsToCheck;

        /// <summary>
        /// Turns a budget estimate into an audit (Document.IsCheck) and an audit back into a budget
        /// estimate, then saves the project; a project already in the state asked, or none, is left as it is.
        /// </summary>
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            var document = workspace.Document;
            isCancel = document == null || document.IsCheck == IsToCheck;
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

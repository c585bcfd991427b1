using DevExpress.Spreadsheet;
using DevExpress.Utils;
using RaldaZa.Framework.Core;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.Actions
{
    /// <summary>
    /// Tender-cap price conversion, a budget estimate into its tender-cap copy; IsToKZJ is public so callers can
    /// choose the direction.
    /// </summary>
    [Cmd("工程.控制价")]
    public class 工程控制价 : DocumentWorkspaceAction
    {
        public bool IsToKZJ = true;

        private bool isCancel;

        private bool isSuccess;

        /// <summary>
        /// Turns the project into its tender-cap copy (IsToKZJ: Document.ToKzjState) or back into the
        /// budget estimate's file (ToSqState), then saves it there; a project already of that kind,
        /// or none, is left as it is.
        /// </summary>
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            var document = workspace.Document;
            isCancel = document == null || string.IsNullOrEmpty(document.FileName)
                || (IsToKZJ ? document.IsKzjGc() : document.IsSqGc());
            if (isCancel)
            {
                return null;
            }

            if (IsToKZJ)
            {
                document.ToKzjState();
            }
            else
            {
                document.ToSqState();
            }
            isSuccess = workspace.DoSave();
            return null;
        }
    }
}

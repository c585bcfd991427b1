using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// Steps the project commands share when they end the work on open projects (工程.关闭全部).
    /// </summary>
    public static class WorkFlowHelper
    {
        /// <summary>
        /// Closes the open projects: one without unsaved changes at once, one with changes only when
        /// the user answers yes to the question given (it closes without being saved); a project the
        /// user keeps stays open with its changes. Each closes as 工程.关闭 closes the workspace it is given.
        /// </summary>
        public static void CloseDocumentsIfNoChanged(IAppWorkspace appWorkspace, string confirmText)
        {
            foreach (IDocumentWorkspace documentWorkspace in appWorkspace.Cast<IDocumentWorkspace>().ToList())
            {
                Document document = documentWorkspace.Document;
                if (document == null)
                {
                    continue;
                }
                if (document.DirtyFlags.Dirty
                    && MessageBox.Show(appWorkspace.AsForm(), confirmText, document.DefaultName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    continue;
                }
                new Actions.CloseWorkspaceAction(documentWorkspace).PerformAction(appWorkspace);
            }
        }
    }
}

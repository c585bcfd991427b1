/*
 * Toggles the active project between editable and read-only, and passes the new state to the
 * project workspace and to the application.
 */
using System.Windows.Forms;

namespace RaldaZa.QD2013.WorkSpace.AppAction
{
    [CmdAttribute("工程.改变工程编辑状态")]
    public class 改变工程编辑状态 : AppWorkspaceAction
    {
        /// <summary>
        /// Switches the active project between editing and read-only.
        /// </summary>
        public override void PerformAction(IAppWorkspace appWorkspace)
        {
            IDocumentWorkspace documentWorkspace = appWorkspace.GetActiveDocumentWorkspace();
            if (documentWorkspace == null || documentWorkspace.Document == null)
            {
                MessageBox.Show("没有打开的工程。", "改变工程编辑状态");
                // Without an open project, the read-only flag and both edit states stay unchanged.
                return;
            }
            // The flag is flipped first, so both calls below get the new value; true means the
            // project is now read-only.
            documentWorkspace.IsReadOnly = !documentWorkspace.IsReadOnly;
            documentWorkspace.SetEditState(documentWorkspace.IsReadOnly);
            appWorkspace.SetEditState(documentWorkspace.IsReadOnly);
        }
    }
}

using System.Windows.Forms;

namespace RaldaZa.QD2013.WorkSpace.工程目录
{
    /// <summary>
    /// 目录.复制自定义属性: copies the custom properties of the active catalog to the catalogs
    /// ticked in the copy window (frmCopyDefprosToSameCat); each 确定 is one step of the history.
    /// </summary>
    [Cmd("目录.复制自定义属性")]
    internal sealed class CopyDefprosToSameCatAction : DocumentWorkspaceAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            if (workspace.ActiveCatalog == null)
                return null;
            using (var form = new frmCopyDefprosToSameCat(workspace, workspace.ActiveCatalog))
            {
                form.ShowDialog(workspace.GetWindow());
            }
            return null;
        }
    }
}

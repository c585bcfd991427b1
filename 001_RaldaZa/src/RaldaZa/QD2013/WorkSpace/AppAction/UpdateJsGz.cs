using System.Windows.Forms;
using DevExpress.XtraEditors;
using RaldaZa.QD2013.QDBusiness;

namespace RaldaZa.QD2013.WorkSpace.AppAction
{
    /// <summary>
    /// Bound to this command key; the class name differs from the file name, so search by the key.
    /// </summary>
    [CmdAttribute("工程.更新默认计算规则")]
    public class UpdateJsGz : AppWorkspaceAction
    {
        /// <summary>
        /// After the user agrees, the active project's calculation rule goes back to the default
        /// rule (默认计算规则, a new JsGzInfo without conditions), and the project counts as changed.
        /// </summary>
        public override void PerformAction(IAppWorkspace appWorkspace)
        {
            IDocumentWorkspace workspace = appWorkspace.GetActiveDocumentWorkspace();
            if (workspace == null || workspace.Document == null)
            {
                XtraMessageBox.Show(appWorkspace.AsForm(), "没有打开的工程。", "更新计算规则");
                return;
            }
            if (XtraMessageBox.Show(appWorkspace.AsForm(), "是否将工程的计算规则更新为" + RaldaZa.QD2013.Model.Const.JsGzName + "？", "更新计算规则", MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;
            workspace.Document.JsgzInfo = new RaldaZa.QD2013.Model.JsGzInfo();
            workspace.Document.DirtyFlags.DocDataChanged = true;
            workspace.Document.DirtyFlags.Dirty = true;
            workspace.RefreshActiveExpansionView();
        }

      

    }
}

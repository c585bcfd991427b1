using System.Windows.Forms;
using RaldaZa.QD2013.WorkSpace.Forms;

namespace RaldaZa.QD2013.WorkSpace.AppAction
{
   
    /// <summary>
    /// 更新费用定额版本
    /// </summary>
    [CmdAttribute("工程.更新费用定额版本")]
    public class 更新费用定额版本 : AppWorkspaceAction
    {
        /// <summary>
        /// After the user agrees, the rates of every fee table of the active project (each catalog,
        /// the project itself too) are set anew from the fee ration in force (GcCatalog.ResetFyTableFl),
        /// and the project counts as changed.
        /// </summary>
        public override void PerformAction(IAppWorkspace appWorkspace)
        {
            IDocumentWorkspace workspace = appWorkspace.GetActiveDocumentWorkspace();
            if (workspace == null || workspace.Document == null)
            {
                MessageBox.Show(appWorkspace.AsForm(), "没有打开的工程。", "更新费用定额版本");
                return;
            }
            if (MessageBox.Show(appWorkspace.AsForm(), "更新费用定额版本将按现行费用定额重新设置各费用表的费率，是否继续？", "更新费用定额版本", MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;
            RaldaZa.QD2013.Model.Document document = workspace.Document;
            document.ForEachCatalogs<RaldaZa.QD2013.Model.GcCatalog>(catalog =>
            {
                if (catalog.FyTables != null)
                    catalog.ResetFyTableFl();
            }, true);
            document.DirtyFlags.DocDataChanged = true;
            document.DirtyFlags.Dirty = true;
            workspace.RefreshActiveExpansionView();
        }

       
    }
}

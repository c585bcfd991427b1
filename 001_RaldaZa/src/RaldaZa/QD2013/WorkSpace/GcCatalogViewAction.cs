/*
 * Subclasses supply only CmdName; what the command does is left wholly to the workspace's catalog
 * view.
 */
namespace RaldaZa.QD2013.WorkSpace
{
    /// <summary>
    /// 目录视图的操作: 默认由工作区的目录视图以命令名执行 (IDocumentWorkspace.PerformCatalogViewAction);
    /// 不产生撤销记录.
    /// </summary>
    public abstract class GcCatalogViewAction : DocumentWorkspaceAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            workspace.PerformCatalogViewAction(this.CmdName);
            return null;
        }
    }
}

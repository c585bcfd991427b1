/*
 * Shared base for the conversion command actions: each subclass's PerformAction calls BaseAction,
 * which passes the action's CmdName on to the workspace's active expansion view.
 */
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDBusiness;
using RaldaZa.QD2013.装材汇总;

namespace RaldaZa.QD2013.HsUI.Actions
{
    public abstract class HsBaseAction:DocumentWorkspaceAction
    {
        protected HsBaseAction()
        {
        }

        /// <summary>
        /// 窗体反向更新页面
        /// </summary>
        public void Refresh(IDocumentWorkspace ws)
        {

        }

        /// <summary>
        /// 以命令名执行换算: 工作区的活动续加视图(持有所选定额及其换算界面)以命令名执行, 如同
        /// DocumentViewExpansionAction 的默认执行; 无视图或视图不处理该命令时不做任何事, 不产生撤销记录.
        /// </summary>
        protected IHistoryMemento BaseAction(IDocumentWorkspace workspace)
        {
            if (workspace != null && workspace.ActiveExpansionView != null)
                workspace.ActiveExpansionView.PerformExpansionViewAction(this.CmdName, new System.Collections.Generic.Dictionary<string, object>());
            return null;
        }
    }
}

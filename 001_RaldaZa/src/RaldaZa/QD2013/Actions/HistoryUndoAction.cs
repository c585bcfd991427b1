/*
 * Reverts the document workspace's last operation through UnDo and reports it on the status bar;
 * like the redo action, it returns no history memento.
 */
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QdViewShare.Check;

namespace RaldaZa.QD2013.Actions
{
    /// <summary>
    /// 工程撤销
    /// </summary>
    [Cmd("工程.撤销")]
    internal sealed class HistoryUndoAction : DocumentWorkspaceAction
    {
        /// <summary>
        /// 执行动作。将会在工作空间动作执行管理器中调用。
        /// </summary>
        /// <param name="workspace"></param>
        /// <returns></returns>
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            workspace.UnDo();
            workspace.App.SetAppStatus("撤销了某一操作");

            return null;
        }
    }
}

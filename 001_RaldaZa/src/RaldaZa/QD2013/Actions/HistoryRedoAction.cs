/*
 * Re-applies the document workspace's last undone operation through ReDo, then writes a note on
 * the status bar; the action itself returns no history memento.
 */
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QdViewShare.Check;

namespace RaldaZa.QD2013.Actions
{
    /// <summary>
    /// 工程重做
    /// </summary>
    [Cmd("工程.重做")]
    public sealed class HistoryRedoAction : DocumentWorkspaceAction
    {
        /// <summary>
        /// 执行动作。将会在工作空间动作执行管理器中调用。
        /// </summary>
        /// <param name="workspace"></param>
        /// <returns></returns>
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            workspace.ReDo();

            workspace.App.SetAppStatus("重做了某一操作");

            return null;
        }
    }
}

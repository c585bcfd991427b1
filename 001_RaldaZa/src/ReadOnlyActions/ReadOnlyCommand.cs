using RaldaZa.QD2013;

namespace ReadOnlyActions
{
    /// <summary>
    /// 设置只读
    /// </summary>
    [Cmd("工程.只读")]
    internal class ReadOnlyCommand : DocumentWorkspaceAction
    {
        /// <summary>
        /// Makes the project read-only, in its workspace and in the main window's title.
        /// </summary>
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            workspace.IsReadOnly = true;
            workspace.SetEditState(true);
            workspace.App.SetEditState(true);
            return null;
        }
    }
}

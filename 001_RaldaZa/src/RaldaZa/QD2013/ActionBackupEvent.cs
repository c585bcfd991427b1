using System;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// A workspace action made from a delegate, so that a view can run a piece of work through the
    /// action runner (CanExecute check, undo list) like any other action.
    /// </summary>
    public class ActionBackupEvent : DocumentWorkspaceAction
    {
        private readonly Func<IDocumentWorkspace, IHistoryMemento> _actionFunc;

        public ActionBackupEvent(Func<IDocumentWorkspace, IHistoryMemento> actionFunc)
        {
            _actionFunc = actionFunc;
        }

        /// <summary>
        /// Runs the delegate on the workspace and returns the memento it gives back.
        /// </summary>
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            return _actionFunc(workspace);
        }
    }
}

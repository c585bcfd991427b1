
namespace RaldaZa.QD2013
{
    public abstract class DocumentWorkspaceAction : AppBaseAction, IWorkspaceAction
    {
        /// <summary>
        /// Returns the history entry recorded for this action on the given workspace.
        /// </summary>
        public abstract IHistoryMemento PerformAction(IDocumentWorkspace workspace);

        /// <summary>
        /// A document action's memento goes to the undo list unless the action says otherwise.
        /// </summary>
        public virtual bool IsAppendToUndoList
        {
            get { return true; }
        }
    }
}

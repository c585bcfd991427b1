namespace RaldaZa.QD2013.材料汇总
{
    /// <summary>
    /// The undo list of a workspace's document.
    /// </summary>
    public class DocumentContentHistory
    {
        private readonly IDocumentWorkspace _workspace;

        public DocumentContentHistory(IDocumentWorkspace workspace)
        {
            this._workspace = workspace;
        }

        /// <summary>
        /// Drops the steps recorded so far (a change made outside the history cannot be undone by them).
        /// </summary>
        public void ClearUndo()
        {
            var workspace = this._workspace as DocumentWorkspace;
            if (workspace != null)
            {
                workspace.History.UndoStack.Clear();
                workspace.History.RedoStack.Clear();
            }
        }
    }
}

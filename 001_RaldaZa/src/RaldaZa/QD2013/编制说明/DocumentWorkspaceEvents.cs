namespace RaldaZa.QD2013.编制说明
{
    /// <summary>
    /// A change of the project made outside its undo history.
    /// </summary>
    public static class DocumentWorkspaceEvents
    {
        /// <summary> The workspace's project is marked changed, so it asks to be saved. </summary>
        public static void RaiseFileChangedEvent(this IDocumentWorkspace workspace)
        {
            workspace.Document.DirtyFlags.DocDataChanged = true;
            workspace.Document.DirtyFlags.Dirty = true;
        }
    }
}

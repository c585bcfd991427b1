namespace RaldaZa.QD2013.材料汇总
{
    /// <summary>
    /// A grid of the workspace: RefreshGridData shows the workspace's active view again.
    /// </summary>
    public class EditorGrid
    {
        private readonly IDocumentWorkspace _workspace;

        public EditorGrid(IDocumentWorkspace workspace)
        {
            this._workspace = workspace;
        }

        public void RefreshGridData()
        {
            if (this._workspace != null)
                this._workspace.RefreshActiveExpansionView();
        }
    }
}

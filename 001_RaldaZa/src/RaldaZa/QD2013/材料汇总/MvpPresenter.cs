/*
 * Asks the workspace to refresh its active expansion view, and does nothing when the presenter was
 * built with a null workspace.
 */
namespace RaldaZa.QD2013.材料汇总
{
    /// <summary>
    /// Shows the workspace's active view again.
    /// </summary>
    public class MvpPresenter
    {
        private readonly IDocumentWorkspace _workspace;

        public MvpPresenter(IDocumentWorkspace workspace)
        {
            this._workspace = workspace;
        }

        public void RefreshView()
        {
            if (this._workspace != null)
                this._workspace.RefreshActiveExpansionView();
        }
    }
}

namespace RaldaZa.QD2013.CostSummary.Forms
{
    /// <summary>
    /// What the cost summary page asks of the document window it stands in (the active one).
    /// </summary>
    public static class CommonOperations
    {
        private static DocumentWorkspace Workspace
        {
            get { return Global.AppWorkspace == null ? null : Global.AppWorkspace.GetActiveDocumentWorkspace() as DocumentWorkspace; }
        }

        /// <summary>
        /// Works the active catalog out again and shows the new amounts on the page.
        /// </summary>
        public static void RecalcUpdate()
        {
            DocumentWorkspace workspace = Workspace;
            if (workspace == null) return;
            workspace.CalcActiveCatalog(true);
            workspace.RefreshView();
        }

        /// <summary>
        /// Shows the active page's rows again.
        /// </summary>
        public static void Reselect()
        {
            DocumentWorkspace workspace = Workspace;
            if (workspace != null && workspace.ActiveExpansionView != null)
                workspace.ActiveExpansionView.RefreshView();
        }
    }
}

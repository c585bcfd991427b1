namespace RaldaZa.QD2013.工程量.右键菜单窗体
{
    /// <summary>
    /// Refreshing what a document workspace shows after a bill window changed it.
    /// </summary>
    public static class DocumentWorkspaceContent
    {
        /// <summary>
        /// Repaints the workspace's views (the given workspace, else this one).
        /// </summary>
        public static void UpdateContentData(this IDocumentWorkspace workspace, IDocumentWorkspace target)
        {
            (target ?? workspace).RefreshView(true);
        }
    }
}

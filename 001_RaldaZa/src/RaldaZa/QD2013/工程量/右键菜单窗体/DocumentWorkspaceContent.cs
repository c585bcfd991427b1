namespace RaldaZa.QD2013.工程量.右键菜单窗体
{
    /// <summary>
    /// Refreshing what a document workspace shows after a bill window changed it.
    /// </summary>
    public static class DocumentWorkspaceContent
    {
        /// <summary>
        /// Repaints the workspace's views (the open projects handed on are those the workspace shows).
        /// </summary>
        public static void UpdateContentData(this IDocumentWorkspace workspace, GlobalWorkspace projects)
        {
            workspace.RefreshView(true);
        }
    }
}

namespace RaldaZa.QD2013
{
    /// <summary>
    /// The main window's active document, as the batch-replace form reads it.
    /// </summary>
    public static class MainFormDW
    {
        /// <summary>
        /// The active document workspace of the program's window, null when there is none.
        /// </summary>
        public static IDocumentWorkspace ActiveXmDW
        {
            get { return Global.AppWorkspace == null ? null : Global.AppWorkspace.ActiveDocumentWorkspace; }
        }

        /// <summary>
        /// The tree of the bill page (分部分项/技术措施) the active workspace shows, null when it shows another page.
        /// </summary>
        public static RaldaZa.UIControl.cxTreeList ActiveFbfxTree
        {
            get
            {
                IDocumentWorkspace workspace = ActiveXmDW;
                var view = workspace == null ? null : workspace.ActiveExpansionView as RaldaZa.QD2013.CalculateDetail.CalculateDetailView;
                return view == null ? null : view.tlItems;
            }
        }
    }
}

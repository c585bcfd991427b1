using WeifenLuo.WinFormsUI.Docking;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// The form that shows a document workspace in the main window (DocumentWorkspace.WorkForm): it is
    /// docked into the main window's dock panel and closed with its document.
    /// </summary>
    public interface IWorkForm
    {
        void Show(DockPanel dockPanel, DockState dockState);

        void Close();

        void RefreshView();

        /// <summary>
        /// Takes the grid font size the session uses (Session.GridUseFontManager) into the workspace.
        /// </summary>
        void ChangeFontSize();

        /// <summary>
        /// The grid font size the form shows: 1 small, 2 medium, 3 large.
        /// </summary>
        int gridFontSize { get; }

        /// <summary>
        /// The workspace whose grids the form shows.
        /// </summary>
        DocumentWorkspace GridWorkspace { get; }
    }
}

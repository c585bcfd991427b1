using System.Windows.Forms;
using RaldaZa.QD2013.Main;
using WeifenLuo.WinFormsUI.Docking;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// The document form of the main window: it holds a document workspace and is docked into the main
    /// window's dock panel, where it is an MDI child (AppWorkspace.GetActiveDocumentWorkspace finds the
    /// active workspace through it).
    /// </summary>
    public class BaseDocument : DockContent, IWorkForm, IViewForm
    {
        private readonly DocumentWorkspace _documentWorkspace;
        private int _gridFontSize;

        public BaseDocument(DocumentWorkspace documentWorkspace)
        {
            _documentWorkspace = documentWorkspace;
            _gridFontSize = Session.GridUseFontManager.FontSize;
            this.Text = documentWorkspace.GetFriendlyName();
            documentWorkspace.TopLevel = false;
            documentWorkspace.FormBorderStyle = FormBorderStyle.None;
            documentWorkspace.Dock = DockStyle.Fill;
            this.Controls.Add(documentWorkspace);
            documentWorkspace.Show();
        }

        public DocumentWorkspace DocumentWorkspace
        {
            get { return _documentWorkspace; }
        }

        public DocumentWorkspace GridWorkspace
        {
            get { return _documentWorkspace; }
        }

        public int gridFontSize
        {
            get { return _gridFontSize; }
        }

        public void RefreshView()
        {
            _documentWorkspace.RefreshView();
        }

        public void ChangeFontSize()
        {
            _gridFontSize = Session.GridUseFontManager.FontSize;
            _documentWorkspace.SetFontSize(_gridFontSize);
        }

        public object GetActiveView()
        {
            return _documentWorkspace.ActiveExpansionView;
        }

        /// <summary>
        /// True while the form's Closed event is raised.
        /// </summary>
        private bool _raisingClosed;

        /// <summary>
        /// Under Mono the MDI client disposes a closed child while the child's Closed event is still
        /// being raised (MdiClient.ChildFormClosed, called by the MDI window manager's own Closed
        /// handler), and the dock panel's handler of Disposed then takes the form out of the main
        /// window (MdiParent = null) before that handler reads the main window again. So the form is
        /// disposed only once its Closed event is done: Form.Close disposes it then.
        /// </summary>
        protected override void OnClosed(System.EventArgs e)
        {
            _raisingClosed = true;
            try
            {
                base.OnClosed(e);
            }
            finally
            {
                _raisingClosed = false;
            }
        }

        /// <summary>
        /// A window closed by its own close box takes its project out as 工程.关闭 does (the
        /// workspace-given CloseWorkspaceAction, which nothing else starts), as does one the main window's
        /// close box closes (AppWorkspace_FormClosing closes a changed project's window); one closed by
        /// 工程.关闭 or 不存盘退出 (CloseAndExit) is already out of the data provider.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            IDataProvider provider = _documentWorkspace.DataProvider;
            if (provider != null && provider.DocumentWorkspaces.ContainsValue(_documentWorkspace))
                new Actions.CloseWorkspaceAction(_documentWorkspace).PerformAction(_documentWorkspace.App);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _raisingClosed)
            {
                return;
            }
            base.Dispose(disposing);
        }
    }
}

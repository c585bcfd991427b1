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
    }
}

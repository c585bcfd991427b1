using DevExpress.XtraTreeList;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.工程量.Forms
{
    /// <summary>
    /// The catalog pane of a document window: its catalog tree and the catalog in focus.
    /// </summary>
    public class trvLab工程目录
    {
        private readonly IDocumentWorkspace _workspace;

        public trvLab工程目录(IDocumentWorkspace workspace, TreeList tree)
        {
            _workspace = workspace;
            XBaseControl = tree ?? new TreeList();
            datachangeflg = true;
        }

        /// <summary>Whether the pane follows changes of the data (off while it is being set).</summary>
        public bool datachangeflg { get; set; }

        /// <summary>The catalog in focus (the workspace's active catalog).</summary>
        public GcCatalog fbCatalog
        {
            get { return _workspace == null ? null : _workspace.ActiveCatalog; }
        }

        public TreeList XBaseControl { get; private set; }

        public void MoveFocuseOnNode(GcCatalog catalog)
        {
            if (_workspace != null && catalog != null)
                _workspace.ActiveCatalog = catalog;
        }
    }
}

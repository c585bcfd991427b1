using System.Linq;
using System.Windows.Forms;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// The state a document window shows its pages in (清单金额, 管理计算费, ...).
    /// </summary>
    public enum DocumentWorkspaceState
    {
        QdJe,
        GLJSF,
    }

    /// <summary>
    /// What a document window is used for.
    /// </summary>
    public enum DocumentWorkspaceUiMode
    {
        清单计价,
        工程计价,
    }

    /// <summary>
    /// The states a document window went through: Enter goes into one, Restore goes back to the first.
    /// </summary>
    public class StateEngine
    {
        private readonly System.Collections.Generic.Stack<DocumentWorkspaceState> _entered = new System.Collections.Generic.Stack<DocumentWorkspaceState>();

        public DocumentWorkspaceState? Current
        {
            get { return _entered.Count == 0 ? (DocumentWorkspaceState?)null : _entered.Peek(); }
        }

        public void Enter(DocumentWorkspaceState state)
        {
            _entered.Push(state);
        }

        public void Restore()
        {
            _entered.Clear();
        }
    }

    /// <summary>
    /// The panels of a document window, found by their name.
    /// </summary>
    public class WorkspaceDockManager
    {
        private readonly Control _window;

        public WorkspaceDockManager(Control window)
        {
            _window = window;
        }

        /// <summary>The panel of that name; none: null.</summary>
        public Control FindPanel(string id)
        {
            return _window == null ? null : _window.Controls.Find(id, true).FirstOrDefault();
        }
    }

    /// <summary>
    /// A pane of a document window that shows the project's data again on request.
    /// </summary>
    public class WorkspacePane
    {
        private readonly IDocumentWorkspace _workspace;

        public WorkspacePane(IDocumentWorkspace workspace)
        {
            _workspace = workspace;
        }

        /// <summary>Shows the catalog tree again.</summary>
        public void CloneNodesTree()
        {
            _workspace.RefreshView(true);
        }

        /// <summary>Shows the rows again.</summary>
        public void RefreshData()
        {
            _workspace.RefreshActiveExpansionView(true);
        }

        /// <summary>Reads the data again.</summary>
        public void LoadData()
        {
            _workspace.RefreshView(false);
        }
    }
}

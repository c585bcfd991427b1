using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.WorkSpace.AppAction
{
    /// <summary>
    /// The view a document command works in (BaseFjDzExportAction.GetActiveView).
    /// </summary>
    public interface IDocumentView
    {
        IDocumentWorkspace Workspace { get; }
    }

    /// <summary>
    /// A view that shows the pages (sheets) of a project: the exchange-file exports take the
    /// project's file from it.
    /// </summary>
    public interface ISheetViewBase : IDocumentView
    {
        Document Document { get; }
    }

    /// <summary>
    /// The pages of a workspace that holds a project, as a sheet view of that project.
    /// </summary>
    internal sealed class WorkspaceSheetView : ISheetViewBase
    {
        public WorkspaceSheetView(IDocumentWorkspace workspace)
        {
            Workspace = workspace;
        }

        public IDocumentWorkspace Workspace { get; private set; }

        public Document Document
        {
            get { return Workspace.Document; }
        }
    }
}

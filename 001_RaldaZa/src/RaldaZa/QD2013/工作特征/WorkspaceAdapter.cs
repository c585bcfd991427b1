using System.Windows.Forms;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.工作特征
{
    /// <summary>
    /// What a workspace is asked for by name ("document", "division_工程", "division_分解", an active item):
    /// As gives it as the type wanted.
    /// </summary>
    public class WorkspaceAdapter
    {
        private readonly object _target;

        public WorkspaceAdapter(object target)
        {
            _target = target;
        }

        /// <summary>
        /// The object itself when it is a T; for a catalog, else its nearest parent that is a T, else
        /// its first child catalog that is a T; null when there is none.
        /// </summary>
        public T As<T>() where T : class
        {
            if (_target is T)
                return (T)_target;
            GcCatalog catalog = _target as GcCatalog;
            if (catalog == null)
                return null;
            for (GcCatalog parent = catalog.ParentCatalog; parent != null; parent = parent.ParentCatalog)
                if (parent is T)
                    return parent as T;
            T found = null;
            catalog.ForEachCatalogs<GcCatalog>(child => { if (found == null) found = child as T; }, true);
            return found;
        }
    }

    /// <summary>
    /// A workspace's objects by name: the document ("document"), the active catalog (any other name).
    /// </summary>
    public static class WorkspaceAdapterExtensions
    {
        public static WorkspaceAdapter Adapter(this IDocumentWorkspace workspace, string name)
        {
            if (name == "document")
                return new WorkspaceAdapter(workspace.Document);
            return new WorkspaceAdapter(workspace.ActiveCatalog);
        }

        public static WorkspaceAdapter GetActiveItem(this IDocumentWorkspace workspace, string name)
        {
            return new WorkspaceAdapter(workspace.ActiveCatalog);
        }
    }
}

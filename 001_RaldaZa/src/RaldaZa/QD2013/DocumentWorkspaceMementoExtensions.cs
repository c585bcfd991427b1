using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// Undo records of a workspace's project.
    /// </summary>
    public static class DocumentWorkspaceMementoExtensions
    {
        /// <summary>
        /// The project's values as they are now (an undo record of the project element).
        /// </summary>
        public static IMemento GenerateMemento(this IDocumentWorkspace workspace)
        {
            return workspace.Document.GenerateMemento(MementoKind.ChangedPropValue);
        }
    }
}

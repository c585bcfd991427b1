using ListViewSorting;
using RaldaZa.QD2013;
using App.CatalogCommands;

namespace SingleProjectCommands
{
    /// <summary>
    /// 增加单项工程
    /// </summary>
    [Cmd("目录.增加单项工程")]
    internal class AddSingleProjectCommand : CatalogCommand
    {
        /// <summary>
        /// Adds a single project (单项工程) as the last one of the main project; it becomes the active
        /// catalog.
        /// </summary>
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            return AddedCatalog(workspace, workspace.Document.Add());
        }
    }
}

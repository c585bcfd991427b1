// The two catalog commands 目录.收缩总工程 and 目录.收缩单位工程, moved from caldelix_2017_.cs, where the rest
// of the file (command shells without a body and fields-only types over namespaces that exist nowhere)
// waits. Their base DirectoryCommands.DirectoryCommandBase, held by no file, is the base of the catalog
// commands (目录.*), App.CatalogCommands.CatalogCommand.
namespace ShrinkCommands
{

	[global::RaldaZa.QD2013.Cmd("目录.收缩总工程")]
	internal class ShrinkProjectCommand : global::App.CatalogCommands.CatalogCommand
	{
		/// <summary>
		/// Folds the main project (总工程) and every catalog under it.
		/// </summary>
		public override global::RaldaZa.QD2013.IHistoryMemento PerformAction(global::RaldaZa.QD2013.IDocumentWorkspace workspace)
		{
			ExpandCatalogs(workspace, catalog => false);
			return null;
		}
	}
}
namespace ShrinkUnitCommands
{

	[global::RaldaZa.QD2013.Cmd("目录.收缩单位工程")]
	internal class ShrinkUnitCommand : global::App.CatalogCommands.CatalogCommand
	{
		/// <summary>
		/// Shows the project down to its unit projects (单位工程), which are folded.
		/// </summary>
		public override global::RaldaZa.QD2013.IHistoryMemento PerformAction(global::RaldaZa.QD2013.IDocumentWorkspace workspace)
		{
			ExpandCatalogs(workspace, catalog => catalog is global::RaldaZa.QD2013.Model.Document || catalog is global::RaldaZa.QD2013.Model.Dxgc);
			return null;
		}
	}
}

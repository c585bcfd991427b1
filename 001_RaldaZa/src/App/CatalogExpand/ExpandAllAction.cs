using RaldaZa.QD2013;
using App.CatalogCommands;

namespace App.CatalogExpand
{
	/// <summary>
	/// 目录.展开全部
	/// </summary>
	[Cmd("目录.展开全部")]
	internal class ExpandAllAction : CatalogCommand
	{
		/// <summary>
		/// Expands every catalog of the project.
		/// </summary>
		public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
		{
			ExpandCatalogs(workspace, catalog => true);
			return null;
		}
	}
}

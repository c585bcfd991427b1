using RaldaZa.QD2013;
using DevExpress.XtraTreeList.Nodes;
using App.CellStyles;
using App.Registry;
using App.CatalogCommands;

namespace App.CatalogReset
{
	/// <summary>
	/// 目录.重置
	/// </summary>
	[Cmd("目录.重置")]
	internal class CatalogResetAction : CatalogCommand
	{
		/// <summary>
		/// The rates of the fee tables of the active catalog and of the catalogs under it are set anew
		/// from the fee ration in force (GcCatalog.ResetFyTableFl, which also marks their items to be
		/// worked out again); the project counts as changed.
		/// </summary>
		public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
		{
			GetCatalog(workspace).ForEachCatalogs<RaldaZa.QD2013.Model.GcCatalog>(catalog =>
			{
				if (catalog.FyTables != null)
					catalog.ResetFyTableFl();
			}, true);
			CatalogsChanged(workspace);
			return null;
		}
	}
}

using RaldaZa.QD2013;
using DevExpress.XtraTreeList.Nodes;
using App.CellStyles;
using App.Registry;
using App.CatalogCommands;

namespace App.CatalogDelete
{
	/// <summary>
	/// 目录.删除
	/// </summary>
	[Cmd("目录.删除")]
	internal class CatalogDeleteAction : CatalogCommand
	{
		/// <summary>
		/// Takes the active catalog out of the project; the catalog above it becomes the active one.
		/// The main project (总工程) is not deleted.
		/// </summary>
		public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
		{
			return RemoveCatalog(workspace, GetCatalog(workspace));
		}
	}
}

using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using DevExpress.XtraTreeList.Nodes;
using App.CellStyles;
using App.Registry;
using App.CatalogCommands;

namespace App.CatalogCopy
{
	/// <summary>
	/// 目录.复制
	/// </summary>
	[Cmd("目录.复制")]
	internal class CatalogCopyAction : CatalogCommand
	{
		/// <summary>
		/// Keeps a copy of the active catalog, as it is now, for 目录.粘贴; the main project (总工程)
		/// is not copied.
		/// </summary>
		public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
		{
			GcCatalog catalog = GetCatalog(workspace);
			if (!(catalog is Document))
				CopiedCatalog = (GcCatalog)catalog.DeepClone();
			return null;
		}
	}
}

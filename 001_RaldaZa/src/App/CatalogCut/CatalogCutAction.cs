using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using DevExpress.XtraTreeList.Nodes;
using App.CellStyles;
using App.Registry;
using App.CatalogCommands;

namespace App.CatalogCut
{
	/// <summary>
	/// 目录.剪切
	/// </summary>
	[Cmd("目录.剪切")]
	internal class CatalogCutAction : CatalogCommand
	{
		/// <summary>
		/// Keeps a copy of the active catalog for 目录.粘贴 and takes it out of the project; the main
		/// project (总工程) is not cut.
		/// </summary>
		public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
		{
			GcCatalog catalog = GetCatalog(workspace);
			if (!(catalog is Document))
			{
				CopiedCatalog = (GcCatalog)catalog.DeepClone();
				return RemoveCatalog(workspace, catalog);
			}
			return null;
		}
	}
}

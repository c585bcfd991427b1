using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using DevExpress.XtraTreeList.Nodes;
using App.CellStyles;
using App.Registry;
using App.CatalogCommands;

namespace App.UnitExpand
{
	/// <summary>
	/// 目录.展开单位工程
	/// </summary>
	[Cmd("目录.展开单位工程")]
	internal class ExpandUnitProjectsAction : CatalogCommand
	{
		/// <summary>
		/// Expands the project down to its unit projects (单位工程), which show their sub-item works
		/// folded.
		/// </summary>
		public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
		{
			ExpandCatalogs(workspace, catalog => catalog is Document || catalog is Dxgc || catalog is Dwgc);
			return null;
		}
	}
}

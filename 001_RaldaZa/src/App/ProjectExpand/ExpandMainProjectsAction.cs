using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using DevExpress.XtraTreeList.Nodes;
using App.CellStyles;
using App.Registry;
using App.CatalogCommands;

namespace App.ProjectExpand
{
	/// <summary>
	/// 目录.展开总工程
	/// </summary>
	[Cmd("目录.展开总工程")]
	internal class ExpandMainProjectsAction : CatalogCommand
	{
		/// <summary>
		/// Expands the main project (总工程) to show its single projects, which are folded, as is
		/// everything below them.
		/// </summary>
		public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
		{
			ExpandCatalogs(workspace, catalog => catalog is Document);
			return null;
		}
	}
}

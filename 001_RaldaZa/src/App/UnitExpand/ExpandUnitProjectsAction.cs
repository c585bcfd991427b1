using RaldaZa.QD2013;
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
	}
}

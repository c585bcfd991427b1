using RaldaZa.QD2013;
using RaldaZa.QD2013.Excel.Select;
using DevExpress.XtraTreeList.Nodes;
using App.ProjectLedger;
using RaldaZa.QD2013.Service;
using App.ProjectCommands;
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

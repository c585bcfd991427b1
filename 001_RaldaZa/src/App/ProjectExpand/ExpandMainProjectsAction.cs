using RaldaZa.QD2013;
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
	}
}

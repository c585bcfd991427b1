using RaldaZa.QD2013;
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
	}
}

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
	}
}

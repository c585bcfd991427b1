using RaldaZa.QD2013;
using DevExpress.XtraTreeList.Nodes;
using App.CellStyles;
using App.Registry;
using App.CatalogCommands;

namespace App.SubItems
{
	/// <summary>
	/// 目录.增加分项工程
	/// </summary>
	[Cmd("目录.增加分项工程")]
	internal class AddSubItemAction : CatalogCommand
	{ 
	}
}

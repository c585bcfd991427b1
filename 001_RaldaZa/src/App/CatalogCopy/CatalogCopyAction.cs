using RaldaZa.QD2013;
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
	}
}

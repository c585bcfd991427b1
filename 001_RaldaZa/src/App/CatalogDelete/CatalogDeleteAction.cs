using RaldaZa.QD2013;
using DevExpress.XtraTreeList.Nodes;
using App.CellStyles;
using App.Registry;
using App.CatalogCommands;

namespace App.CatalogDelete
{
	/// <summary>
	/// 目录.删除
	/// </summary>
	[Cmd("目录.删除")]
	internal class CatalogDeleteAction : CatalogCommand
	{ 
	}
}

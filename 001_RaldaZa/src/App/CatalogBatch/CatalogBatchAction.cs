using RaldaZa.QD2013;
using DevExpress.XtraTreeList.Nodes;
using App.CellStyles;
using App.Registry;
using App.CatalogCommands;

namespace App.CatalogBatch
{
	/// <summary>
	/// 工程->目录，批量操作
	/// </summary>
	[Cmd("目录.批量操作")]
	internal class CatalogBatchAction : CatalogCommand
	{ 
	}
}

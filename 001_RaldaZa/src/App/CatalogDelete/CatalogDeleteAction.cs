using RaldaZa.QD2013;
using DevExpress.XtraTreeList.Nodes;
using App.ProjectLedger;
using RaldaZa.QD2013.Service;
using App.ProjectCommands;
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

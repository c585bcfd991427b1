using RaldaZa.QD2013;
using DevExpress.XtraTreeList.Nodes;
using App.CellStyles;
using App.Registry;
using App.CatalogCommands;

namespace App.CatalogPaste
{
	/// <summary>
	/// 目录.粘贴
	/// </summary>
	[Cmd("目录.粘贴")]
	internal class CatalogPasteAction : CatalogCommand
	{ 
	}
}

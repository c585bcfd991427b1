using RaldaZa.QD2013;
using App.CellStyles;
using App.Registry;
using App.CatalogCommands;

namespace App.CatalogCode
{
	/// <summary>
	/// 目录.目录编码
	/// </summary>
	[Cmd("目录.目录编码")]
	internal class CatalogCodeAction : CatalogCommand
	{ 
	}
}

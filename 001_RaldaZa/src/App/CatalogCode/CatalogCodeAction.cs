using RaldaZa.QD2013;
using App.ProjectLedger;
using RaldaZa.QD2013.Runtime;
using RaldaZa.QD2013.Service;
using App.ProjectCommands;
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

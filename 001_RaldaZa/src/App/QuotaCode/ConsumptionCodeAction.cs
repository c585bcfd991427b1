using RaldaZa.QD2013;
using DevExpress.XtraTreeList.Nodes;
using App.CellStyles;
using App.Registry;
using App.CatalogCommands;

namespace App.QuotaCode
{
	/// <summary>
	/// 目录.消耗量编码
	/// </summary>
	[Cmd("目录.消耗量编码")]
	internal class ConsumptionCodeAction : CatalogCommand
	{ 
	}
}

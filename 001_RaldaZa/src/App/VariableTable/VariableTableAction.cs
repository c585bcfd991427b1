using RaldaZa.QD2013;
using DevExpress.XtraTreeList.Nodes;
using CalcEngine;
using App.CellStyles;
using App.Registry;
using App.CatalogCommands;

namespace App.VariableTable
{
	/// <summary>
	/// 目录.计算变量表
	/// </summary>
	[Cmd("目录.计算变量表")]
	internal class VariableTableAction : CatalogCommand
	{ 
	}
}

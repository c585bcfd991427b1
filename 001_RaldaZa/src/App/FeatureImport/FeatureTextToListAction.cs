using RaldaZa.QD2013;
using RaldaZa.QD2013.Excel.math;
using RaldaZa.QD2013.Service;
using App.ProjectCommands;
using App.ProjectLedger;
using App.Handlers;
using App.CellStyles;
using App.Registry;
using App.CatalogCommands;

namespace App.FeatureImport
{
	/// <summary>
	/// 目录.清单特征文本转列表
	/// </summary>
	[Cmd("目录.清单特征文本转列表")]
	internal class FeatureTextToListAction : CatalogCommand
	{ 
	}
}

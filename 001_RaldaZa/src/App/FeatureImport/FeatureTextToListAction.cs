using RaldaZa.QD2013;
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

using App.ProjectLedger;
using RaldaZa.QD2013;
using App.ProjectCommands;
using App.CellStyles;
using App.ItemList;
using App.Registry;

namespace App.GuideExport
{
	/// <summary>
	/// 工程.导出导则
	/// </summary>
	[Cmd("工程.导出导则")]
	[CheckDog()]
	internal sealed class ExportGuideAction : ProjectCommand
	{ 
	}
}

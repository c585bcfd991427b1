using RaldaZa.QD2013;
using App.ProjectLedger;
using RaldaZa.QD2013.Excel.Core;
using RaldaZa.QD2013.Excel.File;
using App.ProjectCommands;
using App.CellStyles;
using App.Registry;

namespace App.BiddingList
{
	/// <summary>
	/// 工程.招标清单
	/// </summary>
	[Cmd("工程.招标清单(公布用)")]
	internal sealed class BiddingListAction : ProjectCommand
	{ 
	}
}

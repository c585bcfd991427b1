using RaldaZa.QD2013;
using RaldaZa.QD2013.Excel.Core;
using RaldaZa.QD2013.Excel.File;
using RaldaZa.QD2013.ModelControls.GC;
using RaldaZa.QD2013.ModelControls.Project;
using RaldaZa.QD2013.Runtime;
using RaldaZa.QD2013.Service;
using App.ProjectCommands;
using DevExpress.XtraEditors;
using DevExpress.XtraSpreadsheet;
using DevExpress.XtraTreeList.Nodes;
using App.ProjectLedger;

namespace BidQuotationActions
{
	/// <summary>
	/// 工程.投标报价
	/// </summary>
	[Cmd("工程.投标报价")]
	internal sealed class BidQuotationAction : ProjectCommand
	{ 
	}
}

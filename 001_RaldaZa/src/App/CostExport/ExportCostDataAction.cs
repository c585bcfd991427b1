using System.Windows.Forms;
using RaldaZa.QD2013;
using RaldaZa.QD2013.Excel.File;
using RaldaZa.QD2013.Runtime;
using DevExpress.Spreadsheet;
using H2.Common;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Excel.Core;
using RaldaZa.QD2013.ModelControls.Global;
using RaldaZa.QD2013.Service;
using RaldaZa.Framework.UI;
using RaldaZa.QD2013.ModelControls.GC;
using Newtonsoft.Json;
using RaldaZa.Framework.Core.Caches;
using App.ProjectLedger;
using CalcEngine;
using RaldaZa.QD2013.Excel.math;
using Newtonsoft.Json.Linq;
using App.ItemList;
using App.Handlers;
using App.ListItems;
using App.CellStyles;
using App.Registry;

namespace App.CostExport
{
	/// <summary>
	/// 工程.导出建设工程造价数据
	/// </summary>
	[Cmd("工程.导出建设工程造价数据")]
	internal sealed class ExportCostDataAction : DocumentWorkspaceAction
	{ 
	}
}

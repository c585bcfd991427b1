using System.Windows.Forms;
using RaldaZa.QD2013;
using DevExpress.Spreadsheet;
using RaldaZa.QD2013.Excel.Core;
using RaldaZa.QD2013.Service;
using System.Net.Mime;
using RaldaZa.QD2013.Model.ByteArray;
using RaldaZa.QD2013.Model.Online;
using RaldaZa.QD2013.Excel;
using RaldaZa.QD2013.Runtime;
using Dapper;
using Newtonsoft.Json;
using RaldaZa.Framework.Core;
using RaldaZa.QD2013.Model.工具类;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Excel.math;
using DevExpress.XtraSpreadsheet;
using RaldaZa.QD2013.Excel.Select;
using RaldaZa.Framework.Common;
using RaldaZa.QD2013.ModelControls.GC;
using BrightIdeasSoftware;
using VivaMaster.Data.PDManager.Core;
using RaldaZa.QD2013.ModelControls.Global;
using RaldaZa.QD2013.Model.配置文件;
using RaldaZa.QD2013.Excel.File;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using App.ProjectCommands;
using App.CellStyles;
using Microsoft.Win32;
using App.NativeBridge;
using App.Registry;

namespace App.ProjectLedger
{
	/// <summary>
	/// 工程.台账
	/// </summary>
	[Cmd("工程台账")]
	internal sealed class ProjectLedgerAction : AppWorkspaceAction
	{ 
	}
}

using RaldaZa.QD2013;
using RaldaZa.QD2013.Service;
using RaldaZa.QD2013.ModelControls.Project;
using App.ProjectLedger;
using RaldaZa.QD2013.ModelControls.Global;
using RaldaZa.QD2013.Excel.Core;
using RaldaZa.QD2013.Excel.File;
using RaldaZa.Framework.Core.Caches;
using RaldaZa.QD2013.ModelControls.配置文件;
using RaldaZa.QD2013.Runtime;
using Newtonsoft.Json;
using Dapper;
using RaldaZa.QD2013.Excel.Select;
using RaldaZa.QD2013.Model.GZDZ;
using RaldaZa.QD2013.Model.FileType;
using RaldaZa.Framework.Common;
using RaldaZa.QD2013.Model.工具类.ClHz;
using RaldaZa.QD2013.Model.配置文件;
using RaldaZa.QD2013.Excel.Core.CellProcess;
using DevExpress.XtraSpreadsheet;
using H2.Common;
using RaldaZa.Framework.UI;
using RaldaZa.QD2013.ModelControls.GC;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using App.ProjectCommands;
using App.CellStyles;
using App.Registry;

namespace App.TemplateSave
{
	/// <summary>
	/// 工程.存为系统模版
	/// </summary>
	[Cmd("工程.存为系统模版")]
	internal sealed class SaveAsSystemTemplateAction : DocumentWorkspaceAction
	{ 
	}
}

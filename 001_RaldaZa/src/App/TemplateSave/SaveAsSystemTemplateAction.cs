using RaldaZa.QD2013;
using RaldaZa.QD2013.Excel.Core;
using Newtonsoft.Json;
using Dapper;
using RaldaZa.Framework.Common;
using RaldaZa.QD2013.Model.工具类.ClHz;
using DevExpress.XtraSpreadsheet;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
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
		/// <summary>
		/// Saves the project as a system template (not as the user's own).
		/// </summary>
		public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
		{
			workspace.SaveAsTemplete(false);
			return null;
		}
	}
}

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
		/// <summary>
		/// Shows the calculation variables of the active catalog (GcCatalog.Var, one "name=value" a
		/// line, as the catalog keeps them) over the workspace's window.
		/// </summary>
		public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
		{
			RaldaZa.QD2013.Model.GcCatalog catalog = GetCatalog(workspace);
			string[] lines = (catalog.Var ?? "").Split(new[] { '\r', '\n', ';' }, System.StringSplitOptions.RemoveEmptyEntries);
			System.Windows.Forms.MessageBox.Show(workspace.GetWindow(), lines.Length == 0 ? "没有计算变量。" : string.Join("\n", lines), catalog.Name + " 计算变量表");
			return null;
		}
	}
}

using RaldaZa.QD2013;
using DevExpress.XtraTreeList.Nodes;
using App.CellStyles;
using App.Registry;
using App.CatalogCommands;
using RaldaZa.QD2013.WorkSpace.工程目录;

namespace App.CatalogBatch
{
	/// <summary>
	/// 工程->目录，批量操作
	/// </summary>
	[Cmd("目录.批量操作")]
	internal class CatalogBatchAction : CatalogCommand
	{
		/// <summary>
		/// Shows the batch settings of the project's catalogs (BatchSetCsForm) over the workspace's
		/// window; what it sets there is shown again when it closes. The undo record the form registers
		/// (撤销删除目录) is the command's step; none when the form is left by 取 消.
		/// </summary>
		public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
		{
			IHistoryMemento before = workspace.PricingMode().LastMemento;
			using (var form = new RaldaZa.QD2013.WorkSpace.工程目录.BatchSetCsForm(workspace))
			{
				if (form.ShowDialog(workspace.GetWindow()) == System.Windows.Forms.DialogResult.OK)
					CatalogsChanged(workspace);
			}
			IHistoryMemento step = workspace.PricingMode().LastMemento;
			return step == before ? null : step;
		}
	}
}

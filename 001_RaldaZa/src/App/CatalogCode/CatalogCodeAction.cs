using RaldaZa.QD2013;
using RaldaZa.QD2013.WorkSpace.工程目录;
using App.CellStyles;
using App.Registry;
using App.CatalogCommands;

namespace App.CatalogCode
{
	/// <summary>
	/// 目录.目录编码
	/// </summary>
	[Cmd("目录.目录编码")]
	internal class CatalogCodeAction : CatalogCommand
	{
		/// <summary>
		/// Shows the catalog coding mode (目录编码方式, CatalogBmFrm) over the workspace's window; the
		/// form keeps the mode chosen in it when it closes.
		/// </summary>
		public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
		{
			using (CatalogBmFrm form = new CatalogBmFrm())
				form.ShowDialog(workspace.GetWindow());
			return null;
		}
	}
}

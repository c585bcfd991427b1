using RaldaZa.QD2013;
using RaldaZa.QD2013.WorkSpace.工程目录;
using RaldaZa.QD2013.Model;
using DevExpress.XtraTreeList.Nodes;
using App.CellStyles;
using App.Registry;
using App.CatalogCommands;

namespace App.SubItems
{
	/// <summary>
	/// 目录.增加分项工程
	/// </summary>
	[Cmd("目录.增加分项工程")]
	internal class AddSubItemAction : CatalogCommand
	{
		/// <summary>
		/// Asks for the name of a new sub-item work (新增一个分项工程) and adds it as the last one of the
		/// unit project the active catalog belongs to; nothing without a unit project or on cancel.
		/// </summary>
		public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
		{
			GcCatalog dwgc = GetCatalog(workspace);
			while (dwgc != null && !(dwgc is Dwgc))
				dwgc = GetParentCatalog(workspace, dwgc);
			if (dwgc == null)
				return null;
			AddFXGCName form = new AddFXGCName();
			form.ShowDialog(workspace.GetWindow());
			if (form.FxgcName == null || form.FxgcName == "*")
				return null;
			Fxgc fxgc = ((Dwgc)dwgc).NewItem(form.FxgcName);
			dwgc.Add(fxgc);
			return AddedCatalog(workspace, fxgc);
		}
	}
}

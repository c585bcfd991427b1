/*
 * Finds the consumption view, checking the workspace only when none is set, then reads the focused
 * row. It empties that row's composition, flags the view and refreshes it; every path returns
 * null, so no undo record is made.
 */
using RaldaZa.QD2013.Consumption.Forms;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.消耗量.Actions.Derived_Actions
{
	/// <summary>
	/// 删除焦点所在商品(商品砼)工料机的组成(BcpItems), 该行成为不带组成的材料. 焦点不在带组成的商品工料机上时不做任何事.
	/// </summary>
	[Cmd("消耗量.删除商品砼组成")]
	public class DeleteSpgzc : XhlViewAction
	{
		public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
		{
			if (this.View == null && workspace != null)
				this.View = workspace.ActiveExpansionView as ConsumeCompositionsFrm;
			if (this.View == null)
				return null;
			HLItem hl = this.TreeList.GetFocusedRow() as HLItem;
			if (hl == null || !hl.IsTypeOf(EnumMatType.SP) || hl.BcpItems == null || hl.BcpItems.Count == 0)
				return null;
			// The list is cleared in place, so the HLItem keeps the same, now empty, BcpItems
			// object.
			hl.BcpItems.Clear();
			this.MainForm.SetFlag();
			this.MainForm.RefreshData();
			return null;
		}
	}
}

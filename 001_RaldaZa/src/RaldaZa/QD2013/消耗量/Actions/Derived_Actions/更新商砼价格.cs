/*
 * Recomputes each composite commercial material's price from its parts, then flags the view and
 * redraws its tree; every path returns null, so nothing enters the undo history.
 */
using System.Linq;
using RaldaZa.QD2013.Consumption.Forms;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.消耗量.Actions.Derived_Actions
{
	/// <summary>
	/// 视图中每条带组成的商品(商品砼)工料机, 单价更新为其组成的 数量×单价 之和.
	/// </summary>
	[Cmd("消耗量.更新商砼价格")]
	public class 更新商砼价格 : XhlViewAction
	{
		public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
		{
			if (this.View == null && workspace != null)
				this.View = workspace.ActiveExpansionView as ConsumeCompositionsFrm;
			if (this.View == null || this.MainForm.HLList == null)
				return null;
			// ToList takes the matching lines before any DJ is written. Example: parts 2×100 and
			// 0.5×40 give DJ 220.
			foreach (HLItem sp in this.MainForm.HLList.Where(p => p.IsTypeOf(EnumMatType.SP) && p.BcpItems != null && p.BcpItems.Count > 0).ToList())
				sp.DJ = sp.BcpItems.Sum(p => p.SL * p.DJ);
			this.MainForm.SetFlag();
			this.MainForm.CheckTreeList();
			return null;
		}
	}
}

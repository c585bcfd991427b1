using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.Consumption.Forms;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013;

namespace RaldaZa.QD2013.消耗量.Actions.Derived_Actions
{
    /// <summary>
    /// Applies the focused row's brand (PPJ) to every main-material row (类别 主) of that row's
    /// list; one undo step. Without a focused line, or when no other main-material row takes a new
    /// brand, nothing changes.
    /// </summary>
    [Cmd("消耗量.品牌价")]
    public class 品牌价 : XhlViewAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            if (this.View == null && workspace != null)
                this.View = workspace.ActiveExpansionView as ConsumeCompositionsFrm;
            HLList list = this.View == null ? null : this.MainForm.HLList;
            var hlItem = this.View == null ? null : this.TreeList.GetFocusedRow() as HLItem;
            if (list == null || hlItem == null)
                return null;
            var brand = hlItem.PPJ;
            var xhlItems = list.Where(item => item != hlItem && item.LB == "主" && item.PPJ != brand).ToList();
            // With no main-material row to change, nothing changes and null is returned.
            if (!xhlItems.Any())
                return null;
            var mementos = new GenAndSetMementoMonitor(null, this.MainForm.Workspace.Document) { Name = "品牌价" };
            foreach (var item in xhlItems)
            {
                mementos.Add(new ElementPropsMemento2(item, new Dictionary<string, object> { { "PPJ", item.PPJ } }));
                item.PPJ = brand;
            }
            this.MainForm.SetFlag();
            this.MainForm.RefreshData();
            return mementos;
        }
    }
}

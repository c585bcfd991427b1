using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.Consumption.Forms;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013;

namespace RaldaZa.QD2013.消耗量.Actions.Derived_Actions
{
    /// <summary>
    /// Calls materials from the library into the item: the materials picked in the dialog are put
    /// at the end of the list as new lines (those of 消耗量.增加), except a material whose 编号 the
    /// list already has, which is skipped with a message. One undo step.
    /// </summary>
    [Cmd("消耗量.调用补充库")]
    public class 调用补充库 : XhlViewAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            if (this.View == null && workspace != null)
                this.View = workspace.ActiveExpansionView as ConsumeCompositionsFrm;
            HLList list = this.View == null ? null : this.MainForm.HLList;
            if (list == null)
                return null;
            var before = new HashSet<string>(list.Select(item => item.BH));
            var memento = new AddAction { View = this.View }.AddPicked(list, list.Count, "调用", "调用补充库", true);
            if (memento == null)
                return null;
            // Lines of a 编号 the list had before are taken out again within the same step.
            var doubled = list.Skip(list.Count - ((GenAndSetMementoMonitor)memento).Count).Where(item => before.Contains(item.BH)).ToList();
            foreach (var item in doubled)
            {
                ((GenAndSetMementoMonitor)memento).Add(new HLItemRemoveMemento(list, list.IndexOf(item), item));
                list.Remove(item);
                EventAggregatorStore.AppEvent.Publish("已经存在补充材料编号相同的消耗量！");
            }
            if (doubled.Count > 0)
                this.MainForm.RefreshData();
            return memento;
        }
    }
}

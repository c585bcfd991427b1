using RaldaZa.QD2013.Consumption.Forms;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013;

namespace RaldaZa.QD2013.消耗量.Actions.Derived_Actions
{
    /// <summary>
    /// Inserts the picked materials before the focused row, then deletes that row; the dialog and
    /// the new lines are those of 消耗量.增加, and the whole is one undo step. Without a focused line,
    /// or on Cancel, nothing changes.
    /// </summary>
    [Cmd("消耗量.替换")]
    public class 替换 : XhlViewAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            if (this.View == null && workspace != null)
                this.View = workspace.ActiveExpansionView as ConsumeCompositionsFrm;
            HLList list = this.View == null ? null : this.MainForm.HLList;
            HLItem item = this.View == null ? null : this.TreeList.GetFocusedRow() as HLItem;
            if (list == null || item == null || list.IndexOf(item) < 0)
                return null;
            return new AddAction { View = this.View }.AddPicked(list, list.IndexOf(item), "替换", "替换", true, item);
        }
    }
}

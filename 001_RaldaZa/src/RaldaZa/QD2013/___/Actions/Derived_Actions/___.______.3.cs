using RaldaZa.QD2013.Consumption.Forms;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013;

namespace RaldaZa.QD2013.消耗量.Actions.Derived_Actions
{
    /// <summary>
    /// Inserts the picked materials next to the focused row, right after it (at the start of the
    /// list when no line is focused); the dialog and the new lines are those of 消耗量.增加.
    /// </summary>
    [Cmd("消耗量.插入")]
    public class InsertAction:XhlViewAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            if (this.View == null && workspace != null)
                this.View = workspace.ActiveExpansionView as ConsumeCompositionsFrm;
            HLList list = this.View == null ? null : this.MainForm.HLList;
            if (list == null)
                return null;
            HLItem selectHl = this.TreeList.GetFocusedRow() as HLItem;
            int index = selectHl == null ? 0 : list.IndexOf(selectHl) + 1;
            return new AddAction { View = this.View }.AddPicked(list, index, "插入", "插入", true);
        }
    }
}

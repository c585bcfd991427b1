using RaldaZa.QD2013.Consumption.Forms;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013;

namespace RaldaZa.QD2013.消耗量.Actions.Derived_Actions
{
    /// <summary>
    /// Adds one material row before the focused resource row (at the end of the list when no line
    /// is focused), using the single material picked in the selection dialog; the new line is that
    /// of 消耗量.增加.
    /// </summary>
    [Cmd("消耗量.添加项目工料机")]
     public class 添加项目工料机:XhlViewAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            if (this.View == null && workspace != null)
                this.View = workspace.ActiveExpansionView as ConsumeCompositionsFrm;
            HLList list = this.View == null ? null : this.MainForm.HLList;
            if (list == null)
                return null;
            HLItem selectItem = this.TreeList.GetFocusedRow() as HLItem;
            int index = selectItem == null ? list.Count : list.IndexOf(selectItem);
            return new AddAction { View = this.View }.AddPicked(list, index < 0 ? list.Count : index, "添加", "添加项目工料机", false);
        }
    }
}

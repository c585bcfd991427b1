/*
 * Command 费用项调整.展开单项工程: expands every node with children on levels 0 to 2, leaving deeper ones,
 * then repaints.
 */
using RaldaZa.QD2013.HistoryMementos;
using RaldaZa.UIControl;

namespace RaldaZa.QD2013.QdViewShare.费用项调整.Actions {
    [Cmd("费用项调整.展开单项工程")]
    class AdjustExpandDxgcAction : AdjustTreeListAction {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace) {
            ExpandOrCollapse(2, true);
            ActivityTreeList.Refresh();
            return new NullHistoryMemento();
        }
    }
}

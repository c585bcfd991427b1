/*
 * Command 费用项调整.收缩单项工程: expands levels 0 and 1, collapses each level-2 node with children,
 * repaints, returns NullHistoryMemento.
 */
using RaldaZa.QD2013.HistoryMementos;
using RaldaZa.UIControl;

namespace RaldaZa.QD2013.QdViewShare.费用项调整.Actions {
    [Cmd("费用项调整.收缩单项工程")]
    class AdjustCollapseDxgcAction : AdjustTreeListAction {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace) {
            ExpandOrCollapse(2, false);
            ActivityTreeList.Refresh();
            return new NullHistoryMemento();
        }
    }
}

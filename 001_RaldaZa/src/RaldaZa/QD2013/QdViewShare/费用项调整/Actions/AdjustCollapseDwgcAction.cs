/*
 * Command 费用项调整.收缩单位工程: keeps top-level nodes expanded, collapses each level-1 node with children,
 * repaints, returns NullHistoryMemento.
 */
using RaldaZa.QD2013.HistoryMementos;
using DevExpress.XtraTreeList.Nodes;

namespace RaldaZa.QD2013.QdViewShare.费用项调整.Actions {
    [Cmd("费用项调整.收缩单位工程")]
    class AdjustCollapseDwgcAction : AdjustTreeListAction {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace) {
            ExpandOrCollapse(1, false);
            ActivityTreeList.Refresh();
            return new NullHistoryMemento();
        }
    }
}

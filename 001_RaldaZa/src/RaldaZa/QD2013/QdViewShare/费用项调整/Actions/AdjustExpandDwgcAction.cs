/*
 * Command 费用项调整.展开单位工程: expands top-level nodes and each level-1 node with children, deeper nodes
 * untouched, then repaints.
 */
using RaldaZa.QD2013.HistoryMementos;
using DevExpress.XtraTreeList.Nodes;

namespace RaldaZa.QD2013.QdViewShare.费用项调整.Actions {
    [Cmd("费用项调整.展开单位工程")]
    class AdjustExpandDwgcAction : AdjustTreeListAction {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace) {
            ExpandOrCollapse(1, true);
            ActivityTreeList.Refresh();
            return new NullHistoryMemento();
        }
    }
}

/*
 * Command 费用项调整.收缩全部: collapses every node of the action's tree, repaints it, and returns a
 * NullHistoryMemento.
 */
using RaldaZa.QD2013.HistoryMementos;
using System.Windows.Forms;
using RaldaZa.UIControl;

namespace RaldaZa.QD2013.QdViewShare.费用项调整.Actions {
    [Cmd("费用项调整.收缩全部")]
    class AdjustCollapseAllAction : AdjustTreeListAction {

        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace) {
            ActivityTreeList.CollapseAll();
            ActivityTreeList.Refresh();
            return new NullHistoryMemento();
        }
    }
}

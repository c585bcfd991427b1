/*
 * Command 费用项调整.定位: running it only stores the workspace. FocusBySelectNode then builds a FormFind
 * on that workspace to locate a comparison result, so PerformAction must run first.
 */
using RaldaZa.QD2013.HistoryMementos;
using RaldaZa.QD2013.QdViewShare.费用项调整.DataModels.商务评审;
using RaldaZa.QD2013.QdViewShare.费用项调整.Controllers;

namespace RaldaZa.QD2013.QdViewShare.费用项调整.Actions {
    [Cmd("费用项调整.定位")]
    class AdjustFocusAction : AdjustTreeListAction {
        IDocumentWorkspace workspace;

        public override IHistoryMemento PerformAction(IDocumentWorkspace _workspace) {
            workspace = _workspace;
            return new NullHistoryMemento();
        }

        public void FocusBySelectNode(FyItemCompareResult fyItemCompareResult)
        {
            var form = new FormFind(workspace);
            form.FocusBySelectNode(fyItemCompareResult);
        }

    }
}

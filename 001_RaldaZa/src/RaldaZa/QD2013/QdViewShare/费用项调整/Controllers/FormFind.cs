using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QdViewShare.费用项调整.DataModels.商务评审;

namespace RaldaZa.QD2013.QdViewShare.费用项调整.Controllers {
    /// <summary>
    /// 费用项比对结果的定位: 打开结果所在的单位工程 (TargetGc), 再定位到其费用项.
    /// </summary>
    class FormFind {
        readonly IDocumentWorkspace _workspace;

        public FormFind(IDocumentWorkspace workspace) {
            _workspace = workspace;
        }

        /// <summary>
        /// A result without a target catalog is not located. The fee item located is the first of
        /// the compared pair (Value1), or the second when the first is missing.
        /// </summary>
        public void FocusBySelectNode(FyItemCompareResult fyItemCompareResult) {
            if (fyItemCompareResult == null || fyItemCompareResult.TargetGc == null)
                return;
            _workspace.ActiveCatalog = fyItemCompareResult.TargetGc;
            FyItem fyItem = fyItemCompareResult.Value1 ?? fyItemCompareResult.Value2;
            if (fyItem != null)
                _workspace.LocateAction(fyItem);
        }
    }
}

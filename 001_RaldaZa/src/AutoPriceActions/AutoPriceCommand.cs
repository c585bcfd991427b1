using SharedState;
using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;

namespace AutoPriceActions
{
    /// <summary>
    /// 工程自动调价
    /// </summary>
    /// 禁止进行自动保存
    [DisableAutoSave]
    [Cmd("工程.工程自动调价")]
    [MemberAction]
    internal class AutoPriceCommand : DocumentWorkspaceAction
    {
        /// <summary>
        /// Brings the whole project (总工程, whichever catalog is active) to the amount the user
        /// gives, as 工程.一键调价 does for a catalog: the unit price of every line of the project is
        /// multiplied by the same factor. Its record's undo puts the prices back.
        /// </summary>
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            return PriceAdjustActions.OneClickAdjustCommand.AdjustPriceTo(workspace, workspace.Document, "工程自动调价");
        }
    }
}

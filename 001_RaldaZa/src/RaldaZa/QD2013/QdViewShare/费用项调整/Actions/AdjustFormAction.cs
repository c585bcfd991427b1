using RaldaZa.QD2013.HistoryMementos;

namespace RaldaZa.QD2013.QdViewShare.费用项调整.Actions {
    /// <summary>
    /// 工具 > 费用项调整: opens the fee adjustment form (AdjustForm) on the document window, a new
    /// one each time (the one before is closed). The form itself changes the project when its
    /// 确定 is pressed, so the command records nothing to undo.
    /// </summary>
    [Cmd("工具.费用项调整")]
    class AdjustFormAction : DocumentWorkspaceAction {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace) {
            if (workspace == null || workspace.Document == null)
                return new NullHistoryMemento();
            AdjustForm form = AdjustForm.GetInstance(workspace);
            form.Show();
            return new NullHistoryMemento();
        }
    }
}

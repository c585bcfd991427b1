/*
 * Sets the risk range on the selected rows. GetSelects maps the current nodes to rows, and
 * SetFxfwWindow is shown with their MC names. On any result other than Cancel, each row's
 * BreakLimit takes the window's Fxfw. A memento is then created and passed to
 * clearSelectionAfterUpdateDataSource before it is returned.
 */
using RaldaZa.QD2013.Model;
using DevExpress.XtraGrid.Views.Grid;
using System.Linq;


namespace RaldaZa.QD2013.材料汇总.Actions.Derived_Actions
{
    [Cmd("材料汇总.设置风险调差")]
    public class 设置风险调差 : ClhzViewAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            ClhzDataModel ClhzModel = workspace.CurrentData as ClhzDataModel;
            // An empty selection, or nodes that GetSelects maps to no rows, returns null before
            // the window opens.
            if (CurrentNodes.Count == 0) { return null; }
            var selects = ClhzModel.GetSelects(CurrentNodes);
            if (selects.Count() == 0) { return null; }
            SetFxfwWindow win = new SetFxfwWindow(selects.Select(f=>f.MC));
            win.LoadConfig("设置风险范围");
            if (win.ShowDialog() == System.Windows.Forms.DialogResult.Cancel) { return null; }
            // The selected rows take the entered range; 设置风险承包幅度 works on rows that have one.
            foreach (var f in selects) f.BreakLimit = win.Fxfw;
            var memento = 设置风险调差StartMemento(ClhzModel, workspace);
            clearSelectionAfterUpdateDataSource(memento, workspace);
            return memento;
        }
        /// <summary>
        /// Redo reruns PerformAction, which shows the window again; undo goes to the memento's own
        /// Undo with the base path.
        /// </summary>
        private memento.AfterMovePackageColumnMemento 设置风险调差StartMemento(ClhzDataModel ClhzModel, IDocumentWorkspace workspace)
        {
            var m = new memento.AfterMovePackageColumnMemento();
            m.Command = this;
            m.RedoAction = (ref ApplyCommand e) =>
            {
                e.Data = m.Command.PerformAction(e.Workspace);
            };
            m.UndoAction = (GlobalBasePath, h) =>
            {
                ((memento.AfterMovePackageColumnMemento)h).Undo(GlobalBasePath);
            };
            return m;
        }
    }
}

/*
 * Opens BatchSelection with the model's EnableExportTempID and a callback that stores a chosen
 * value in AdjustClp. The memento is created and passed to clearSelectionAfterUpdateDataSource
 * before the dialog opens. After the dialog closes, the material filter is switched off, the menu
 * title is reset to 过滤, and totals are recomputed with UpdateAllZCJE.
 */
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.工具类.ClHz;
using DevExpress.XtraGrid.Views.Grid;
using System;

namespace RaldaZa.QD2013.材料汇总.Actions.Derived_Actions
{
    [Cmd("材料汇总.批量选择")]
    public class 批量选择 : ClhzViewAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            ClhzDataModel ClhzModel = workspace.CurrentData as ClhzDataModel;
            // A null value leaves AdjustClp unchanged; 1.5 would be stored as its ToString text.
            Action<double?> action = (i) => { if (i != null) ClhzModel.AdjustClp = i.ToString(); };
            var win = new BatchSelection(ClhzModel.EnableExportTempID, action);

            var memento = CreateMemento();
            clearSelectionAfterUpdateDataSource(memento, workspace);
            var afterMovePackageColumnMemento = memento as memento.AfterMovePackageColumnMemento;
            win.ShowDialog();
            // The memento is returned whatever the dialog's result, so each run adds a history
            // entry.
            ClhzModel.isFilterCl = false;
            ClhzModel.CLFilterCriteria = null;
            this.SetFilterMenuTitle("过滤");
            afterMovePackageColumnMemento.UpdateAllZCJE();
            return memento;
        }
        private memento.AfterMovePackageColumnMemento CreateMemento()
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

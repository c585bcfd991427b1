/*
 * Opens ClTaxWindow on the summary rows and, unless it is cancelled, replaces ListItem with the
 * first item of the window result's applied actions. Each extra action is then run on the model.
 * The returned SingleCmdMemento only calls ResetAllRecordStructs on undo, and its redo reruns the
 * command, reopening the window.
 */
using RaldaZa.QD2013.Model.工具类.ClHz;
using DevExpress.XtraGrid.Views.Grid;
using RaldaZa.QD2013.Model;
using System.Windows.Forms;

namespace RaldaZa.QD2013.材料汇总.Actions.Derived_Actions
{
    [Cmd("材料汇总.计算税后单价")]
    public class 计算税后单价 : ClhzViewAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            ClhzDataModel ClhzModel = workspace.CurrentData as ClhzDataModel;
            ClTaxWindow win = new ClTaxWindow(ClhzModel.ListItem.GetListItem());
            win.ShowDialog();
            // Only Cancel stops the command; any other dialog result goes on to apply the result.
            if (System.Windows.Forms.DialogResult.Cancel == win.DialogResult)
            {
                return null;
            }
            ClhzModel.ListItem = win.Result.ApplyActionsToClhzList().Item1;
            var otherActions = win.Result.GetExtraActions();
            if (otherActions.Count > 0)
            {
                foreach(var item in otherActions)
                item(ClhzModel);
            }
            SingleCmdMemento memento = new SingleCmdMemento();
            memento.Command = this;
            memento.RedoAction = (ref ApplyCommand e) =>
            {
                e.Data = memento.Command.PerformAction(e.Workspace);
            };
            memento.UndoAction = (GlobalBasePath, h) =>
            {
                ClhzModel.ResetAllRecordStructs();
            };
            return memento;
        }
    }
}

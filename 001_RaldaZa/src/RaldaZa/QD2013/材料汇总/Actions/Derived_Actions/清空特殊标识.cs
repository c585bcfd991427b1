/*
 * Clears the special mark ClTsbz on every row and HL item and returns a SingleCmdMemento whose
 * redo reruns the command.
 */
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.工具类.ClHz;
using DevExpress.XtraGrid.Views.Grid;

namespace RaldaZa.QD2013.材料汇总.Actions.Derived_Actions
{
    [Cmd("材料汇总.清空特殊标识")]
    public class 清空特殊标识 : ClhzViewAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            ClhzDataModel ClhzModel = workspace.CurrentData as ClhzDataModel;
            ClhzModel.ListItem.ForEach(f => f.ClTsbz = ""); ClhzModel.HLItems.ForEach(f => { f.ClTsbz = ""; });
            SingleCmdMemento m = new SingleCmdMemento();
            m.Command = this;
            m.RedoAction = (ref ApplyCommand e) =>
            {
                e.Data = m.Command.PerformAction(e.Workspace);
            };
            m.Text = Text;
            // Undo resets the record structs, sets every row's XGBJ to the Tag text and clears
            // ClTsbz on HL items again; with Tag at 0, XGBJ becomes "0".
            m.UndoAction = (GlobalBasePath, h) =>
            {
                ClhzModel.ResetAllRecordStructs();
                ClhzModel.ListItem.ForEach(f => f.XGBJ = m.Tag.ToString()); 
                ClhzModel.HLItems.ForEach(f => f.ClTsbz = "");
            };
            // Tag is read only when undo runs, so assigning it after the lambda still takes
            // effect.
            m.Tag = 0;
            return m;
        }

    }
}

/*
 * Asks the user to confirm a batch fill of historical unit prices; either answer returns null, and
 * the shown code changes no data and records no undo entry.
 */
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.工具类.ClHz;
using DevExpress.XtraGrid.Views.Grid;
using System.Windows.Forms;

namespace RaldaZa.QD2013.材料汇总.Actions.Derived_Actions
{
    [Cmd("材料汇总.批量应用历史价格")]
    public class 批量应用历史价格 : ClhzViewAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            ClhzDataModel ClhzModel = workspace.CurrentData as ClhzDataModel;
            if (MessageBox.Show("批量回填历史单价？","消息",MessageBoxButtons.YesNo, MessageBoxIcon.Warning)== DialogResult.No) return null;
            return null;
        }
    }
}

/*
 * Hands the workspace's current data, taken as a ClhzDataModel, to its ExportExcel method. The
 * command itself opens no dialog and edits no row.
 */
using RaldaZa.QD2013.Model.工具类.ClHz;
using DevExpress.XtraGrid.Views.Grid;

namespace RaldaZa.QD2013.材料汇总.Actions.Derived_Actions
{
    [Cmd("材料汇总.导出excel")]
    public class 导出excel : ClhzViewAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            // Returns null, so exporting adds no undo entry.
            ClhzDataModel ClhzModel = workspace.CurrentData as ClhzDataModel;
            ClhzModel.ExportExcel();
            return null;
        }
    }
}

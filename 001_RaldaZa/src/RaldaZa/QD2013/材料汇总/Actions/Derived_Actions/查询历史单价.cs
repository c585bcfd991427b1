/*
 * Gets the material summary model from the workspace and returns null; the shown code opens
 * nothing and records no undo entry.
 */
using RaldaZa.QD2013.Model.工具类.ClHz;
using DevExpress.XtraGrid.Views.Grid;
using System.Windows.Controls;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.材料汇总.Actions.Derived_Actions
{
    [Cmd("材料汇总.查询历史单价")]
    public class 查询历史单价 : ClhzViewAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            ClhzDataModel ClhzModel = workspace.CurrentData as ClhzDataModel;
            return null;
        }

    }
}

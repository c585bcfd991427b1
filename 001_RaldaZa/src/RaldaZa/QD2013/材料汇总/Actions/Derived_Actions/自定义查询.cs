/*
 * Opens the model's filter setup for the material summary grid with two callbacks: the first
 * clears FilterExpression to an empty string, the second does nothing. It returns null.
 */
using RaldaZa.QD2013.Model.工具类.ClHz;
using DevExpress.Data.Filtering;
using DevExpress.XtraGrid.Views.Grid;
using RaldaZa.QD2013.Model;
using System.Windows.Forms;

namespace RaldaZa.QD2013.材料汇总.Actions.Derived_Actions
{
    [Cmd("材料汇总.自定义查询")]
    public class 自定义查询 : ClhzViewAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            ClhzDataModel ClhzModel = workspace.CurrentData as ClhzDataModel;
            ClhzModel.SetFilter(GridControlSource.材料汇总, () => { ClhzModel.FilterExpression = ""; }, () =>
             {
             });
            return null;
        }
    }
}

/*
 * Clears the modification mark XGBJ on every summary row and every HL item by setting it to an
 * empty string. It returns null, so the change gets no undo entry.
 */
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.工具类.ClHz;
using DevExpress.Data.Filtering;
using DevExpress.XtraGrid.Views.Grid;

namespace RaldaZa.QD2013.材料汇总.Actions.Derived_Actions
{
    [Cmd("材料汇总.清空修改标记")]
    public class RemoveAllXGBJAction : ClhzViewAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            ClhzDataModel ClhzModel = workspace.CurrentData as ClhzDataModel;
            ClhzModel.ListItem.ForEach(f => f.XGBJ = ""); ClhzModel.HLItems.ForEach(f => f.XGBJ = "");
            return null;
        }

    }
}

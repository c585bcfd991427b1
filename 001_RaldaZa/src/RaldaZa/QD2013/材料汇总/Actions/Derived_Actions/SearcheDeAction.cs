/*
 * Opens CodeRelevantWindow on the currently selected nodes as a modal dialog and returns null, so
 * no undo entry is made.
 */
using RaldaZa.QD2013.Model.工具类.ClHz;
using DevExpress.XtraGrid.Views.Grid;

namespace RaldaZa.QD2013.材料汇总.Actions.Derived_Actions
{
    [Cmd("材料汇总.查询相关子目")]
    public class SearcheDeAction : ClhzViewAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            ClhzDataModel ClhzModel = workspace.CurrentData as ClhzDataModel;
            CodeRelevantWindow ch = new CodeRelevantWindow(CurrentNodes);
            ch.ShowDialog();
            return null;
        }
    }
}

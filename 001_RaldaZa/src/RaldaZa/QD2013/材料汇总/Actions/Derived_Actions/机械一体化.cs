/*
 * Opens the machine and matching-material batch edit view in a WPF host window registered with the
 * workspace under its title. It then sets the view's DataContext to the material summary model and
 * returns null, so no undo entry is made.
 */
using RaldaZa.QD2013.Model.工具类.ClHz;
using DevExpress.XtraGrid.Views.Grid;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.材料汇总.Actions.Derived_Actions
{
    [Cmd("材料汇总.机械一体化")]
    public class 机械一体化 : ClhzViewAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            ClhzDataModel ClhzModel = workspace.CurrentData as ClhzDataModel;
            RaldaZa.QD2013.CommonViews.WindowHost.MachineMaterialView view = new RaldaZa.QD2013.CommonViews.WindowHost.MachineMaterialView();
            workspace.ImportWindow("机械与配套材料一体化表格批量修改与导入", new WpfWindowHost(view, "机械与配套材料一体化表格批量修改与导入"));
            (view as RaldaZa.QD2013.CommonViews.WindowHost.MachineMaterialView).DataContext = ClhzModel;

            return null;
        }
    }
}

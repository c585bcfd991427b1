/*
 * Toggles the material filter. When the filter is on, it reloads the data with InitData, clears
 * isFilterCl and sets the menu title to 过滤. When it is off, it sets ClDate to DateNow and the
 * title to 取消过滤, without setting isFilterCl here. It returns null.
 */
using RaldaZa.QD2013.Model.工具类.ClHz;
using DevExpress.XtraGrid.Views.Grid;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.材料汇总.Actions.Derived_Actions
{
    [Cmd("材料汇总.材料过滤")]
    public class 材料过滤 : ClhzViewAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            ClhzDataModel ClhzModel = workspace.CurrentData as ClhzDataModel;
            if (ClhzModel.isFilterCl)
            {
                ClhzModel.InitData();
                ClhzModel.isFilterCl = false;
                this.SetFilterMenuTitle("过滤");
            }
            else
            {
                ClhzModel.ClDate = ClhzModel.DateNow;
                this.SetFilterMenuTitle("取消过滤");
            }
            return null;
        }
    }
}

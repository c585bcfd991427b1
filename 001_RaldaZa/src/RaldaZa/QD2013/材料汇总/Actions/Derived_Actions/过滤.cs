/*
 * Toggles a filter on gridView3's GWLB column, flipping isFirstOpenBQCL on each call and setting
 * IsOpenReplaceCL to true. If the column is missing, no filter is applied, but the flag still
 * flips and the menu title follows it.
 */
using RaldaZa.QD2013.Model.工具类.ClHz;
using DevExpress.Data.Filtering;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using System.Linq;

namespace RaldaZa.QD2013.材料汇总.Actions.Derived_Actions
{
    [Cmd("材料汇总.过滤")]
    public class 过滤 : ClhzViewAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            ClhzDataModel ClhzModel = workspace.CurrentData as ClhzDataModel;
            ClhzModel.OptionsFind.CollapseAllOnFind = false;
            // The filter value is chosen from the flag before it flips: true gives 不取用 and false
            // gives 取用.
            string filterValue = ClhzModel.isFirstOpenBQCL ? "不取用" : "取用";
            ClhzModel.isFirstOpenBQCL = !ClhzModel.isFirstOpenBQCL;
            GridColumn column = ClhzModel.gridView3.Columns.Where(f => f.FieldName == "GWLB").FirstOrDefault();
            if(column!=null)
            {
                // After the flip, a true flag filters GWLB equal to the chosen value and a false
                // flag applies Like '%'. Starting from false, the value is 取用, the flag becomes
                // true, and the filter is [GWLB] = '取用', with the title 取消过滤.
                column.FilterInfo = new ColumnFilterInfo($"[GWLB] {(ClhzModel.isFirstOpenBQCL != true ? " Like '%'" : $"=  '{filterValue}'")}");
            }
            ClhzModel.IsOpenReplaceCL = true;
            this.SetFilterMenuTitle(ClhzModel.isFirstOpenBQCL ? "取消过滤" : "过滤");
            return null;
        }
    }
}

using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.工具类.ClHz;

namespace RaldaZa.QD2013.材料汇总
{
    /// <summary>
    /// 材料汇总视图的数据（工作区的 CurrentData）：汇总项（ListItem）及其汇总的消耗量（HLItems）
    /// </summary>
    public class ClhzDataModel
    {
        private readonly MaterialSummaryForm _form;

        public ClhzDataModel(MaterialSummaryForm form)
        {
            _form = form;
        }

        /// <summary> 视图显示的汇总项 </summary>
        public List<ClHzItem> ListItem
        {
            get { return _form.ClHzList; }
        }

        /// <summary> 汇总项汇总的消耗量（每条一次） </summary>
        public List<HLItem> HLItems
        {
            get { return ListItem.SelectMany(p => p.hlItems).Distinct().ToList(); }
        }

        /// <summary>
        /// 按汇总项现在的值重新显示材料树
        /// </summary>
        public void ResetAllRecordStructs()
        {
            _form.RefreshBands();
        }
    }
}

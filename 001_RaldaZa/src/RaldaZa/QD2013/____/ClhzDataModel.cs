using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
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
            this.Items = new ClHzItems(this);
        }

        /// <summary> 汇总项与消耗量记录（ParamsTls 取的 ClHzItems） </summary>
        public ClHzItems Items { get; private set; }

        /// <summary> 计算方式参数 </summary>
        public ClhzModelParam ModelParam { get; } = new ClhzModelParam();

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

        /// <summary> 材料过滤是否生效：有过滤所按的日期（ClDate）时；设为 false 时去掉该日期，设为 true 时取现在的日期 </summary>
        public bool isFilterCl
        {
            get { return ClDate != null; }
            set { ClDate = value ? ClDate ?? DateNow : (DateTime?)null; }
        }

        /// <summary> 材料过滤所按的日期；没有时为 null </summary>
        public DateTime? ClDate { get; set; }

        /// <summary> 现在的日期时间 </summary>
        public DateTime DateNow
        {
            get { return DateTime.Now; }
        }

        /// <summary>
        /// 重新汇总工程的材料并显示
        /// </summary>
        public void InitData()
        {
            _form.RefreshData();
        }

        /// <summary>
        /// 按汇总项现在的值重新显示材料树
        /// </summary>
        public void ResetAllRecordStructs()
        {
            _form.RefreshBands();
        }

        /// <summary>
        /// 导出材料汇总表：选定的 Excel 文件（.xlsx）中写入材料树
        /// </summary>
        public void ExportExcel()
        {
            using (var dialog = new SaveFileDialog { Filter = "Excel 文件(*.xlsx)|*.xlsx", FileName = "材料汇总.xlsx" })
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                    ExportExcel(dialog.FileName);
            }
        }

        /// <summary>
        /// 把材料树（表头与每一行）写入 Excel 文件 filePath
        /// </summary>
        public void ExportExcel(string filePath)
        {
            _form.OperatingTreeList.ExportToXlsx(filePath);
        }
    }
}

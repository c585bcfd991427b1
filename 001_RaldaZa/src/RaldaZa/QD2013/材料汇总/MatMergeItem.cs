/*
 * A merge-window row: the summary item, whether it is checked, and its 1-based position, so the
 * third visible material gets IndexInAnalysis 3.
 */
using RaldaZa.QD2013.Model.工具类.ClHz;

namespace RaldaZa.QD2013.材料汇总
{
    /// <summary>
    /// 合并材料窗口树上的一行：一条材料汇总项与它是否选中参与合并。
    /// </summary>
    public class MatMergeItem
    {
        public ClHzItem Item { get; set; }

        public bool IsChecked { get; set; }

        /// <summary>
        /// 该材料在材料汇总表中的序号（从 1 起）
        /// </summary>
        public int IndexInAnalysis { get; set; }
    }
}

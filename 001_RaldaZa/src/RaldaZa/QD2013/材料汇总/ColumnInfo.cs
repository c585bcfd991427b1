/*
 * Holds one exported row: the node depth in Level and the visible columns' texts, in display
 * order, in Values.
 */
using System.Collections.Generic;

namespace RaldaZa.QD2013.材料汇总
{
    /// <summary>
    /// 导出 Excel 的一行：树上一个节点的层级与各可见列的显示文字，以及是否导出
    /// </summary>
    public class ColumnInfo
    {
        public int Level { get; set; }

        public List<string> Values { get; } = new List<string>();

        public bool IsChecked { get; set; }
    }
}

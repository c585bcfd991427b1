/*
 * Implements the column-name contract for rows of type MatMergeItem, reading from and writing to
 * each row's summary item.
 */
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.材料汇总
{
    /// <summary>
    /// 主窗口下的文档工作区：合并材料窗口单独打开时用它按列名读写各行材料的字段。
    /// </summary>
    public class 主窗口Workspace : DocumentWorkspace, IBaseDataContainer
    {
        public string GetValue(string columnName, object rowData)
        {
            MatMergeItem row = rowData as MatMergeItem;
            Element item = row == null ? null : row.Item;
            // Rows of another type, or without an item, read as null. Columns other than the two
            // below go through GetFieldValue.
            if (item == null) return null;
            // 表格的材料名称、编码列对应汇总项的 MC、BH
            if (columnName == "CLMC") return row.Item.MC;
            if (columnName == "YSDM") return row.Item.BH;
            return item.GetFieldValue(columnName);
        }

        public void SetValue(string columnName, object value, object rowData)
        {
            MatMergeItem row = rowData as MatMergeItem;
            if (row != null && row.Item != null)
            {
                // Every column, CLMC and YSDM included, is written through the item's indexer.
                // Other rows are ignored without error.
                row.Item[columnName] = value;
            }
        }
    }
}

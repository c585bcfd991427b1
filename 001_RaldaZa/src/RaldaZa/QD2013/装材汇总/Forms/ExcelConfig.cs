/*
 * Creates the mapping DataSet on first read and keeps that single instance afterwards. Four empty
 * tables are added first so that the value table from cxTreeList.NewMappingTable lands at index 4
 * and the two-column check table at index 5.
 */
using System.Data;

namespace RaldaZa.QD2013.装材汇总.Forms
{
    /// <summary>
    /// 装材表格导入的关系表：Tables[4] 为表格取值（每列每行一条），Tables[5] 为表头校验（工作表的各表头文字）
    /// </summary>
    internal static class ExcelConfig
    {
        private static DataSet set;

        public static DataTableCollection Tables
        {
            get
            {
                if (set == null)
                {
                    set = new DataSet("ExcelConfig");
                    // These placeholder tables only shift the indices; code that indexes Tables
                    // relies on this order.
                    for (int i = 0; i < 4; i++)
                        set.Tables.Add("Table" + i);
                    DataTable values = UIControl.cxTreeList.NewMappingTable();
                    values.TableName = "ExcelValue";
                    set.Tables.Add(values);
                    DataTable check = set.Tables.Add("ExcelCheck");
                    check.Columns.Add("SheetName", typeof(string));
                    check.Columns.Add("Name", typeof(string));
                }
                return set.Tables;
            }
        }
    }
}

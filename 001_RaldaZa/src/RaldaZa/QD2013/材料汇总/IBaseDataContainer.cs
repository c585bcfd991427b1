/*
 * Contract for reading a row's field as a string and writing any value to it, both by column name.
 */
namespace RaldaZa.QD2013.材料汇总
{
    /// <summary>
    /// 按列名读写行数据的容器（合并材料窗口的表格取值、写值经它）
    /// </summary>
    public interface IBaseDataContainer
    {
        string GetValue(string columnName, object rowData);

        void SetValue(string columnName, object value, object rowData);
    }
}

/*
 * Wraps one fee table so that callers can reach its fee items by position.
 */
namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 文档中保存的一张费用表（按序号取费用项）
    /// </summary>
    public class FyShell
    {
        public FyShell(FyTable table)
        {
            Table = table;
        }

        public FyTable Table { get; private set; }

        /// <summary>
        /// 第 index 个费用项
        /// </summary>
        public FyItem ItemAt(int index)
        {
            // Positions count from 0, as they do in FyItems itself.
            return Table.FyItems[index];
        }
    }
}

namespace RaldaZa.QD2013.材料汇总
{
    /// <summary>
    /// 查询材料价格所按的键（QueryResult 在其上带查到的价格）
    /// </summary>
    public class ClQueryKey
    {
    }

    /// <summary>
    /// 查到的一条材料价格（QueryResult、HistoryDJForm 的价格表）
    /// </summary>
    public class PriceInfo
    {
    }

    /// <summary>
    /// 价格查询窗体（QueryForm）列出的一条材料价格
    /// </summary>
    public class ClPriceVm
    {
    }

    /// <summary>
    /// 批量应用单价窗体（BatchApplyDJForm）的一条查询
    /// </summary>
    public class ClQueryVm
    {
    }
}

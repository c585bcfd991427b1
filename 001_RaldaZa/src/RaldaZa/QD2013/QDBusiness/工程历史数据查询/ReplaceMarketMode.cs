/*
 * Chooses how market prices are replaced: Like or Exact.
 */
namespace RaldaZa.QD2013.QDBusiness.工程历史数据查询
{
    /// <summary>
    /// 市场价替换方式：相似替换或完全替换
    /// </summary>
    public enum ReplaceMarketMode
    {
        Like,
        Exact
    }
}

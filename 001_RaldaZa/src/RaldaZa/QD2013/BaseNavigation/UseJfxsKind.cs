/*
 * The explicit values 0 and 1 keep the numbers fixed even if members are reordered.
 */
namespace RaldaZa.QD2013.BaseNavigation
{
    /// <summary>
    /// 取定额时是否使用计费系数
    /// </summary>
    public enum UseJfxsKind
    {
        No = 0,
        UseJfxs = 1
    }
}

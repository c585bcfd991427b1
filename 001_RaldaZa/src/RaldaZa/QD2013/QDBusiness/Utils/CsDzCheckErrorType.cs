/*
 * Enumerates CsDzCheckErrorType codes, with None as 0, the default of an unset value.
 */
namespace RaldaZa.QD2013.QDBusiness.Utils
{
    /// <summary>
    /// 指标导则计算结果错误类型枚举
    /// </summary>
    public enum CsDzCheckErrorType
    {
        None = 0,
        MissKeyword = 1,
        FxBehindCs = 2,
        NoCsCatalog = 3,
    }
}

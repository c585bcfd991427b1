using RaldaZa.Framework.Common.CustormException;

namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 工程公式计算方法类。
    /// 仅支持实数计算
    /// </summary>
    public abstract class GcMathEx
    {
    }
}

using RaldaZa.Framework.Common.CustormException;

namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 工程公式计算方法类。
    /// </summary>
    public abstract class GcMath
    {
    }
}

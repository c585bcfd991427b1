using RaldaZa.Framework.Common;

namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 专业类型工具类。
    /// </summary>
    public abstract class SpecialtyUtils
    {
    }
}

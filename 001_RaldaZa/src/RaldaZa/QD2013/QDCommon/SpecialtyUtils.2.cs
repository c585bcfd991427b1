using RaldaZa.Framework.Common;
using RaldaZa.QD2013.QDCommon.Configs;

namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 专业类型工具类。
    /// </summary>
    public abstract class SpecialtyUtils
    {
    }
}

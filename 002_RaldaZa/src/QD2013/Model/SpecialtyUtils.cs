/*
 * Abstract SpecialtyUtils holds only an internal static instance of its own type.
 */
using RaldaZa.QD2013.QDCommon;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 专业工具，初始化专业列表
    /// </summary>
    public abstract class SpecialtyUtils
    {
        internal static SpecialtyUtils instance;
    }
}

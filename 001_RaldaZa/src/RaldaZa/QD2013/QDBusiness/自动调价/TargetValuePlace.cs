/*
 * Enumerates four places with implicit values 0 to 3.
 */
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.PrjCalc;
using RaldaZa.QD2013.QDBusiness.工程信息报告;
using RaldaZa.QD2013.QDBusiness.自动调价;

namespace RaldaZa.QD2013.QDBusiness.自动调价
{
    /// <summary>
    /// 自动调价元素创建发布所属
    /// </summary>
    public enum TargetValuePlace
    {
        /// <summary>
        /// Value 0, so an unset TargetValuePlace reads as this member.
        /// </summary>
        未知,
        材料,
        定额,
        清单,
    }
}

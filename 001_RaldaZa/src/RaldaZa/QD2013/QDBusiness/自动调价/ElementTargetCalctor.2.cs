/*
 * Implements ITargetCalc with a per-instance ProjectCalcHelper and keeps one static ITargetCalc
 * named _default.
 */
using RaldaZa.QD2013.Model;
using RaldaZa.Framework.Common.CustormException;
using RaldaZa.QD2013.PrjCalc;
using System.Windows.Forms;
using RaldaZa.QD2013.QDCommon;

namespace RaldaZa.QD2013.QDBusiness.自动调价
{
    /// <summary>
    /// 工程计算元素目标值计算
    /// </summary>
    public class ElementTargetCalctor : ITargetCalc
    {
        private readonly ProjectCalcHelper _calcHelper;
        /// <summary>
        /// Static, so one reference is shared by every instance.
        /// </summary>
        private static ITargetCalc _default;
    }
}

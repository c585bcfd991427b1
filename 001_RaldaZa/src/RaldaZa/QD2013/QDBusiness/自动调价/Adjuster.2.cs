/*
 * Implements ITargetValueAdjust around one ITargetValue held for the instance's lifetime.
 */
using RaldaZa.Framework.Common.CustormException;
using RaldaZa.Framework.Core.Throws;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.PrjCalc;
using RaldaZa.QD2013.QDCommon;

namespace RaldaZa.QD2013.QDBusiness.自动调价
{
    /// <summary>
    /// 自动调价，调整类
    /// </summary>
    public class Adjuster : ITargetValueAdjust
    {
        /// <summary>
        /// readonly, so the reference cannot be swapped after construction.
        /// </summary>
        private readonly ITargetValue _targetValue;
    }
}

/*
 * Carries the outcome of an adjustment run: a result value, a success flag, an item list, a
 * failure message and an origin value.
 */
using System.Collections.Generic;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.PrjCalc;

namespace RaldaZa.QD2013.QDBusiness.自动调价
{
    /// <summary>
    /// 一键调价结果类
    /// </summary>
    public class OneKeyResult
    {
        /// <summary>
        /// ResultValue and IsSuccess are readonly and fixed once constructed; ResultList and
        /// FailLogMessage stay writable.
        /// </summary>
        public readonly double ResultValue;
        public List<TargetValueAdjustItem> ResultList;
        public string FailLogMessage;
        public readonly bool IsSuccess;
        private double _originValue;
    }
}

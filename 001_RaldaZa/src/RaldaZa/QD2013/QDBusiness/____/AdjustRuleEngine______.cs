using System;
using System.Collections.Generic;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QDBusiness.自动调价
{
    #region 调价算法一
    /// <summary>
    /// Outcome of one adjustment run: reached value, adjusted items, success flag and failure log.
    /// </summary>
    public class OneKeyResult
    {
        public readonly double ResultValue;
        public List<TargetValueAdjustItem> ResultList;
        public string FailLogMessage;
        public readonly bool IsSuccess;
        private double _duration;

        public double Duration
        {
            // Only the read is rounded, and the stored duration keeps full precision. Math.Round
            // rounds halves to even, so 0.125 reads as 0.12.
            get { return Math.Round(_duration, 2); }
            set { _duration = value; }
        }

        /// <summary>
        /// This form leaves ResultValue at 0 and IsSuccess false. Both are readonly and cannot be
        /// set afterwards.
        /// </summary>
        public OneKeyResult()
        {
        }

        public OneKeyResult(double value, List<TargetValueAdjustItem> list, bool isSuccess, string faillog = null)
        {
            ResultValue = value;
            ResultList = list;
            IsSuccess = isSuccess;
            FailLogMessage = faillog;
        }
    }

    public class MyRandom : Random
    {
        public double NextDouble(double? minValue, double? maxValue)
        {
            return 0.0;
        }
    }
    #endregion
}

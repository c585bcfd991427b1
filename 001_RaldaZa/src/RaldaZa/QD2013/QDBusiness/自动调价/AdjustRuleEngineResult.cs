/*
 * Carries the outcome of one adjustment run: a result value, the adjusted items, a success flag
 * and an optional failure message fixed at construction, plus settable totals, rates and separate
 * item lists for child equipment, 工料机 and detail lines. The three detail lists start empty rather
 * than null, so callers can add to them at once. MyRandom extends Random with a NextDouble
 * overload taking nullable bounds.
 */
using System;
using System.Collections.Generic;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QDBusiness.自动调价
{
    #region 调价算法一
    public class OneKeyResult
    {
        /// <summary>
        /// ResultValue and IsSuccess are readonly and set only by the four-argument constructor; an
        /// instance made with the parameterless one keeps 0 and false.
        /// </summary>
        public readonly double ResultValue;
        public List<TargetValueAdjustItem> ResultList;
        public string FailLogMessage;
        public readonly bool IsSuccess;
        private double _duration;

        public double Duration
        {
            // Rounds on each read, not on write, to two decimals with Math.Round's default to-even
            // rule: a stored 0.125 reads as 0.12, while _duration keeps the full value.
            get { return Math.Round(_duration, 2); }
            set { _duration = value; }
        }

        public OneKeyResult()
        {
        }

        /// <summary>
        /// The list is kept by reference, so later changes to it show in ResultList; faillog may be
        /// left out and is then null.
        /// </summary>
        public OneKeyResult(double value, List<TargetValueAdjustItem> list, bool isSuccess, string faillog = null)
        {
            ResultValue = value;
            ResultList = list;
            IsSuccess = isSuccess;
            FailLogMessage = faillog;
        }

        /// <summary>
        /// 调整前的合计
        /// </summary>
        public double SourceTotal { get; set; }

        /// <summary>
        /// 要达到的合计
        /// </summary>
        public double TargetTotal { get; set; }

        /// <summary>
        /// 计算构成：0 一般，1 清单含量控制价
        /// </summary>
        public int CalculationBasis { get; set; }

        /// <summary>
        /// 基数比例（调整合计 / 单项造价）
        /// </summary>
        public double BaseRate { get; set; }

        /// <summary>
        /// 子设备控制价（核减金额）
        /// </summary>
        public double ChildEquipmentMoney { get; set; }

        public double SubdeviceWriteDatabase_Control { get; set; }

        public double SubdeviceWriteDatabase_Control_Jishu { get; set; }

        /// <summary>
        /// 子设备的调整项
        /// </summary>
        public List<TargetValueAdjustItem> ChilditemsListDetail { get; set; } = new List<TargetValueAdjustItem>();

        /// <summary>
        /// 工料机的调整项
        /// </summary>
        public List<TargetValueAdjustItem> GclInfomation { get; set; } = new List<TargetValueAdjustItem>();

        /// <summary>
        /// 明细（定额）的调整项
        /// </summary>
        public List<TargetValueAdjustItem> DeltailList { get; set; } = new List<TargetValueAdjustItem>();

        /// <summary>
        /// 明细的合计
        /// </summary>
        public double DeltailProjectSum { get; set; }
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

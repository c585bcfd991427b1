/*
 * Holds the state of an automatic price adjustment: the total before adjusting, a target read
 * through an ITargetValue, an enable switch, ratio bounds and progress counters.
 */
using System.Collections.Generic;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.BLL;
using RaldaZa.Utility;

namespace RaldaZa.QD2013.QDBusiness.自动调价
{
    public class AutoAdjustPriceHelper
    {
        private readonly ITargetValue _targetValue;

		/// <summary>
		/// 调整前的总价
		/// </summary>
		public double OriTotalZJ { get; private set; }

        /// <summary>
        /// 要求达到的目标值
        /// </summary>
        public double TargetValue
        {
            // Reads the value on every access instead of caching it, so the target follows any
            // change in the ITargetValue object.
            get { return _targetValue.Value; }
        }

        /// <summary>
        /// Callers can only set this flag; just this class can read it.
        /// </summary>
        public bool AutoAdjustEnabled { private get; set; }

        public readonly Adjuster adjuster;
        public readonly List<int> PosOfQTCLF;
        private OrderMode mode;

        /// <summary>
        /// 单价调整幅度
        /// </summary>
        private double _modProRate;

        /// <summary>
        /// 单价获取Rate中的数值,用于将rate中的数值调成50,均是正整数
        /// </summary>
        private double _modRateNum;

        /// <summary>
        /// 管理费调整幅度
        /// </summary>
        private readonly AdjustRuleConfig _mngRule;

        /// <summary>
        /// Static, so these bounds are shared by every instance.
        /// </summary>
        private static double _globalMinRatio;
        private static double _globalMaxRatio;
        private int _itemCount;
        private int _adjustedCount;
        private int _iterationCount;
        private bool _finished;
    }
}

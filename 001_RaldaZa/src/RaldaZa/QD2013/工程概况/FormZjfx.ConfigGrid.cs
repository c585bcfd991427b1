/*
 * Gives the form a formula calculator and a holder for a temporary factor.
 */
using RaldaZa.Framework.Common;

namespace RaldaZa.QD2013.工程概况 {
    partial class FormZjfx {
        /// <summary>
        /// 临时计算的值
        /// </summary>
        class ZjfxMetrics {
            internal double Factor;
        }
        /// <summary>
        /// 公式计算器
        /// </summary>
        ICalctor calctor;
        /// <summary>
        /// A single slot, so each new metrics value replaces the previous one.
        /// </summary>
        ZjfxMetrics task;
    }
}

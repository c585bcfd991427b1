using System;
using System.ComponentModel;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 工程计价方式，取费方式。取费模式
    /// </summary>
    [Flags]
    public enum GcPayTaxMode
    {
        /// <summary>
        /// 一般计税
        /// </summary>
        [Description("一般计税")]
        yb = 0,
        /// <summary>
        /// 简易计税（营改增后）
        /// </summary>
        [Description("简易计税")]
        jy = 1,
        /// <summary>
        /// 营业税计税（营改增前）。
        /// </summary>
        [Description("营业税计税")]
        yys = 2,
        /// <summary>Amounts fixed by the labour, material and machine lines (金额模式固定人材机).</summary>
        金额模式固定人材机 = 4
    }
}

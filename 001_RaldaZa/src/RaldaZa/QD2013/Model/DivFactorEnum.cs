using System;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 元素的分摊系数标志（ElementListBandHelper 以 PereT | xMe 恰好相等时显示“是”）
    /// </summary>
    [Flags]
    public enum DivFactorEnum
    {
        None = 0,
        PereT = 1,
        xMe = 2,
    }
}

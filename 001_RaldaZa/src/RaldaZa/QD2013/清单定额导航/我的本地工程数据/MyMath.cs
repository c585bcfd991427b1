namespace RaldaZa.QD2013.清单定额导航.我的本地工程数据
{
    using System;

    /// <summary>
    /// Rounding of quantities to a number of decimal places.
    /// </summary>
    public static class MyMath
    {
        /// <summary>
        /// The value rounded half away from zero to dw decimal places (dw 2: 0.125 gives 0.13).
        /// </summary>
        public static decimal MathDecimal(decimal value, decimal dw)
        {
            return Math.Round(value, (int) dw, MidpointRounding.AwayFromZero);
        }
    }
}

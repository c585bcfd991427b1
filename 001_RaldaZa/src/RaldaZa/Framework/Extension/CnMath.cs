/*
 * Rounds doubles and decimals by passing the value, as a decimal, through GetFormatDec and then
 * Decimal.Round; the double forms cast in and out, and the single-argument form keeps two digits.
 */
using System;

namespace RaldaZa.Framework.Extension
{
    /// <summary>
    /// 用于计算的数学类
    /// 暂时支持方法：
    ///     Round
    /// </summary>
    public static partial class CnMath
    {
        #region Round    
        public static double Round(double value)
        {
            // A NaN, infinite or out-of-range double makes this cast throw OverflowException; the
            // same holds for the two-argument form.
            decimal dec = (decimal)value;
            return (double)Round(dec, 2);
        }

        public static double Round(double value, int digits)
        {
            decimal dec = (decimal)value;
            return (double)Round(dec, digits);
        }

        public static decimal Round(decimal d, int decimals)
        {
            d = GetFormatDec(d);
            return System.Decimal.Round(d, decimals);
        }

        #endregion
    }

}

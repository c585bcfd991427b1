/*
 * Rounds floats to a fixed number of decimals through their text, and divides them as percentages
 * in decimal.
 */
using System;


namespace RaldaZa.Framework.Extension
{
    public static class FloatExtensions
    {
        public static double ToFloatFormat(this float dDecimal)
        {
            // DecimalPlace only looks for '.', so text without one, as in "1E-05" or in a culture
            // with a comma separator, skips rounding and converts directly.
            int i = dDecimal.ToString().DecimalPlace();

            if (i > 0)
                return Convert.ToDouble(string.Format("{0:F}", dDecimal));
            return Convert.ToDouble(dDecimal);
        }

        public static double ToFloatFormat(this float dDecimal, int decimals)
        {
            int i = dDecimal.ToString().DecimalPlace();

            if (i > 0)
                i = decimals;
            return Convert.ToDouble(string.Format("{0:F" + decimals + "}", dDecimal));
        }

        /// <summary>
        /// 测试Float类型的值是否为0
        /// </summary>
        /// <param name="dDecimal"></param>
        /// <returns></returns>
        public static bool IsEqZero(this float dDecimal)
        {
            // True for values that round to 0, such as 0.004f.
            return dDecimal.ToFloatFormat() == 0;
        }

        public static decimal PercentageOf(this float value, int percentOf)
        {
            return ((decimal)value / percentOf) * 100;
        }

        public static decimal PercentageOf(this float value, float percentOf)
        {
            return ((decimal)value / (decimal)percentOf) * 100;
        }

        public static decimal PercentageOf(this float value, double percentOf)
        {
            return ((decimal)value / (decimal)percentOf) * 100;
        }

        public static decimal PercentageOf(this float value, long percentOf)
        {
            return ((decimal)value / (decimal)percentOf) * 100;
        }
    }
}

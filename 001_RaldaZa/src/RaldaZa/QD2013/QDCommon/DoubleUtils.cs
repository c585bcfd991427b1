/*
 * Extension method that rounds a double to DataFormat.DigJjxsws decimal places with Math.Round, so
 * callers can write value.FormatIt().
 */
using System;

namespace RaldaZa.QD2013.QDCommon
{
    public static class DoubleUtils
    {
        /// <summary>
        /// 将小数保留指定位数
        /// </summary>
        /// <param name="value">要格式化的数值</param>
        /// <returns>格式化后的数值</returns>
        public static double FormatIt(this double value)
        {
            return Math.Round(value, DataFormat.DigJjxsws);
        }
    }
}

using System;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// 数值显示帮助
    /// </summary>
    public static class NumberHelper
    {
        /// <summary>
        /// value 四舍五入到一位小数后的文本
        /// </summary>
        public static string Round1(double value)
        {
            return Math.Round(value, 1, MidpointRounding.AwayFromZero).ToString("0.0");
        }
    }
}

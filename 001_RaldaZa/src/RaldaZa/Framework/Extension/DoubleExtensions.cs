using System;

namespace RaldaZa.Framework.Extension
{
    public static class DoubleExtensions
    {
        /// <summary>
        /// 处理小数点后两位四舍五入
        /// </summary>
        /// <param name="dDecimal"></param>
        /// <returns></returns>
        public static double ToFloatFormat(this double dDecimal)
        {
            // "{0:F}" uses the culture's default precision, usually two places, so 3.14159 becomes
            // 3.14. Formatting and parsing both use the current culture, so the separator survives
            // the round trip.
            double i = dDecimal.ToString().DecimalPlace();

            if (i > 0)
                return Convert.ToDouble(string.Format("{0:F}", dDecimal));
            return Convert.ToDouble(dDecimal);
        }

        /// <summary>
        /// 处理小数点后两位四舍五入
        /// </summary>
        /// <param name="dDecimal"></param>
        /// <param name="decimals"></param>
        /// <returns></returns>
        public static double ToFloatFormat(this double dDecimal, int decimals)
        {
            double i = dDecimal.ToString().DecimalPlace();
            if (i > 0)
                i = decimals;
            return Convert.ToDouble(string.Format("{0:F" + decimals + "}", dDecimal));
        }
        /// <summary>
        /// 是否相等
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        public static bool IsEq(this double a, double b)
        {
            // double.Epsilon is the smallest positive double, so this is true only for values that
            // are equal or almost bit-identical. For example, 0.1 + 0.2 compared with 0.3 returns
            // false.
            return (Math.Abs(a - b) <= double.Epsilon);
        }
        /// <summary>
        /// 测试Float类型的值是否为0
        /// </summary>
        /// <param name="dDecimal"></param>
        /// <returns></returns>
        public static bool IsEqZero(this double dDecimal)
        {
            // The value counts as zero after rounding, so 0.004 is zero but 0.01 is not.
            return dDecimal.ToFloatFormat() == 0;
        }

        public static bool IsEqZero(this decimal dDecimal)
        {
            // The decimal is narrowed to float first and then rounded by the float overload.
            return ((float)dDecimal).ToFloatFormat() == 0;
        }
        /// <summary>
        /// 反向
        /// </summary>
        /// <param name="dDecimal"></param>
        /// <returns></returns>
        public static bool IsNotEqZero(this double dDecimal)
        {
            return dDecimal.ToFloatFormat() != 0;
        }
        public static bool IsNotEqZero(this decimal dDecimal)
        {
            return ((float)dDecimal).ToFloatFormat() != 0;
        }
        /// <summary>
        /// 取指定百分比数值
        /// </summary>
        /// <param name="number"></param>
        /// <param name="percent"></param>
        /// <returns></returns>
        public static decimal PercentageOf(this double number, int percent)
        {
            // Returns number / percent * 100 in decimal, so 50 with 200 gives 25. A zero percent
            // throws DivideByZeroException.
            return ((decimal)number / percent) * 100;
        }

        /// <summary>
        /// 取指定百分比数值
        /// </summary>
        /// <param name="number"></param>
        /// <param name="percent"></param>
        /// <returns></returns>
        public static decimal PercentageOf(this double number, float percent)
        {
            // Casting NaN, infinity or an out-of-range float or double to decimal throws
            // OverflowException.
            return ((decimal)number / (decimal)percent) * 100;
        }

        /// <summary>
        /// 取指定百分比数值
        /// </summary>
        /// <param name="number"></param>
        /// <param name="percent"></param>
        /// <returns></returns>
        public static decimal PercentageOf(this double number, double percent)
        {
            return ((decimal)number / (decimal)percent) * 100;
        }

        /// <summary>
        /// 取指定百分比数值
        /// </summary>
        /// <param name="number"></param>
        /// <param name="percent"></param>
        /// <returns></returns>
        public static decimal PercentageOf(this double number, long percent)
        {
            return ((decimal)number / (decimal)percent) * 100;
        }

        /// <summary>
        /// 计算百分比
        /// </summary>
        /// <param name="position"></param>
        /// <param name="total"></param>
        /// <returns></returns>
        public static decimal PercentOf(this double position, int total)
        {
            // The division here is total / position * 100, so position 200 with total 50 gives 25.
            // A position of 0 throws DivideByZeroException.
            return (total / (decimal)position) * 100;
        }

        /// <summary>
        /// 计算百分比
        /// </summary>
        /// <param name="position"></param>
        /// <param name="total"></param>
        /// <returns></returns>
        public static decimal PercentOf(this double position, float total)
        {
            return ((decimal)total / (decimal)position) * 100;
        }

        /// <summary>
        /// 计算百分比
        /// </summary>
        /// <param name="position"></param>
        /// <param name="total"></param>
        /// <returns></returns>
        public static decimal PercentOf(this double position, double total)
        {
            return ((decimal)total / (decimal)position) * 100;
        }

        /// <summary>
        /// 计算百分比
        /// </summary>
        /// <param name="position"></param>
        /// <param name="total"></param>
        /// <returns></returns>
        public static decimal PercentOf(this double position, long total)
        {
            return ((decimal)total / (decimal)position) * 100;
        }

        /// <summary>
        /// 测试小数点后是否有数据。返回1代表小数点后有数据，返回0代表小数点后无数据（整数）
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static int DecimalPlace(this string value)
        {
            // The same test on the text of a number: 1 when it has a '.', 0 when it has none.
            return value.Split('.').Length - 1;
        }

        /// <summary>
        /// 测试小数点后是否有数据。返回1代表小数点后有数据，返回0代表小数点后无数据（整数）
        /// </summary>
        public static int DecimalPlace(this double value)
        {
            int result = 0;
            string[] temp_str = value.ToString().Split('.');
            result = temp_str.Length - 1;


            return result;
        }
    }
}

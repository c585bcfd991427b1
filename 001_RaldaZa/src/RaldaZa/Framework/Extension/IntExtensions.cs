/*
 * Percentage helpers in decimal for an int receiver, plus a nullable-to-string fallback and
 * multipliers by 2^10 and 2^20.
 */
namespace RaldaZa.Framework.Extension
{
    public static class IntExtensions
    {
        public static decimal PercentageOf(this int number, int percent)
        {
            // Divides number by percent and multiplies by 100: 25.PercentageOf(50) gives 50. A
            // zero percent throws DivideByZeroException.
            return ((decimal) number/percent)*100;
        }

        public static decimal PercentOf(this int position, int total)
        {
            // Divides total by the receiver: 4.PercentOf(1) gives 25. A zero receiver throws
            // DivideByZeroException.
            return ((decimal) total/(decimal) position)*100;
        }

        public static decimal PercentOf(this int? position, int total)
        {
            // A null position yields 0 before any division.
            if (!position.HasValue)
                return 0;

            return ((decimal) total/(decimal) position)*100;
        }


        public static decimal PercentageOf(this int number, float percent)
        {
            // Casting a NaN, infinite or out-of-range float to decimal throws OverflowException.
            return ((decimal) number/(decimal) percent)*100;
        }

        public static decimal PercentOf(this int position, float total)
        {
            return ((decimal) total/(decimal) position)*100;
        }

        public static decimal PercentageOf(this int number, double percent)
        {
            return ((decimal) number/(decimal) percent)*100;
        }

        public static decimal PercentOf(this int position, double total)
        {
            return ((decimal) total/(decimal) position)*100;
        }

        public static decimal PercentageOf(this int number, decimal percent)
        {
            return ((decimal) number/percent)*100;
        }

        public static decimal PercentOf(this int position, decimal total)
        {
            return ((decimal) total/(decimal) position)*100;
        }

        public static decimal PercentageOf(this int number, long percent)
        {
            return ((decimal) number/(decimal) percent)*100;
        }

        public static decimal PercentOf(this int position, long total)
        {
            return ((decimal) total/(decimal) position)*100;
        }

        /// <summary>
        /// 转换字符串，若为空则返回默认值
        /// </summary>
        /// <param name="value"></param>
        /// <param name="defaultvalue"></param>
        /// <returns></returns>
        public static string ToString(this int? value, string defaultvalue)
        {
            if (value.HasValue)
                return value.Value.ToString();
            return defaultvalue;
        }

        public static int K(this int value)
        {
            // Outside a checked context the product wraps, so inputs above 2097151 lose their true
            // value.
            return value*1024; //2^10=1024
        }
        /// <summary>
        /// 返回一个数乘于2的20次方
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static int M(this int value)
        {
            // Wraps likewise for inputs above 2047: 2048 × 2^20 is 2^31, which becomes
            // int.MinValue.
            return value*1048576; //2^20=1048576
        }
    }
}

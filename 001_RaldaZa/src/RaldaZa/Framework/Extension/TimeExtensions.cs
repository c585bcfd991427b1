/*
 * Extensions that keep a DateTime's calendar date and replace its time of day. Every overload ends
 * in the four-argument SetTime, which builds a new value from Year, Month and Day.
 */
using System;
using System.Runtime.CompilerServices;

namespace RaldaZa.Framework.Extension
{
    /// <summary>
    /// 扩展方法
    /// </summary>
    public static class TimeExtensions
    {
        /// <summary>
        /// 日期当天结束
        /// </summary>
        /// <param name="current"></param>
        /// <returns></returns>
        public static DateTime Midnight(this DateTime current)
        {
            // The end of day is 23:59:59 with 0 milliseconds, so a time such as 23:59:59.500 falls
            // after it.
            return current.SetTime(23, 59, 59);
        }
        /// <summary>
        /// 设置中午
        /// </summary>
        /// <param name="current"></param>
        /// <returns></returns>
        public static DateTime Noon(this DateTime current)
        {
            // Gives 11:59:59.999 on the same date.
            return current.SetTime(11, 59, 59, 999);
        }
        /// <summary>
        /// 设置时间
        /// </summary>
        /// <param name="current"></param>
        /// <param name="hour"></param>
        /// <param name="minute"></param>
        /// <returns></returns>
        public static DateTime SetTime(this DateTime current, int hour, int minute)
        {
            return current.SetTime(hour, minute, 0);
        }

        /// <summary>
        /// 设置时间
        /// </summary>
        /// <param name="current"></param>
        /// <param name="hour"></param>
        /// <param name="minute"></param>
        /// <param name="second"></param>
        /// <returns></returns>
        public static DateTime SetTime(this DateTime current, int hour, int minute, int second)
        {
            return current.SetTime(hour, minute, second, 0);
        }

        /// <summary>
        /// 设置时间
        /// </summary>
        /// <param name="current"></param>
        /// <param name="hour"></param>
        /// <param name="minute"></param>
        /// <param name="second"></param>
        /// <param name="millisecond"></param>
        /// <returns></returns>
        public static DateTime SetTime(this DateTime current, int hour, int minute, int second, int millisecond)
        {
            // The new value has DateTimeKind.Unspecified whatever the Kind of current was, and
            // anything below the millisecond is dropped. An out-of-range hour, minute, second or
            // millisecond throws ArgumentOutOfRangeException.
            return new DateTime(current.Year, current.Month, current.Day, hour, minute, second, millisecond);
        }
    }
}

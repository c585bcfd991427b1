/*
 * Moves a date within its month to its first or last day, or to the first or last given weekday;
 * Next reaches the first given weekday of the following month through Last and First.
 */
using System;


namespace RaldaZa.Framework.Extension
{
    public static class DayExtensions
    {
        /// <summary>
        /// 获取月第一天
        /// </summary>
        /// <param name="current"></param>
        /// <returns></returns>
        public static DateTime First(this DateTime current)
        {
            // Building a new DateTime from year, month and day drops the time of day.
            return new DateTime(current.Year, current.Month, 1);
        }

        /// <summary>
        /// 获得月第一个周几
        /// </summary>
        /// <param name="current"></param>
        /// <param name="dayOfWeek"></param>
        /// <returns></returns>
        public static DateTime First(this DateTime current, DayOfWeek dayOfWeek)
        {
            DateTime first = current.First();
            // At most six steps, as some day in the first week always matches.
            while (first.DayOfWeek != dayOfWeek)
                first = first.AddDays(1);
            return first;
        }

        /// <summary>
        /// 获取月最后一天
        /// </summary>
        /// <param name="current"></param>
        /// <returns></returns>
        public static DateTime Last(this DateTime current)
        {
            // Day 1 plus one month, minus one day, lands on the month's length, 28 to 31.
            return new DateTime(current.Year, current.Month, 1).AddMonths(1).AddDays(-1);
        }


        public static DateTime Last(this DateTime current, DayOfWeek dayOfWeek)
        {
            DateTime last = current.Last();
            while (last.DayOfWeek != dayOfWeek)
                last = last.AddDays(-1);
            return last;
        }

        public static DateTime Next(this DateTime current, DayOfWeek dayOfWeek)
        {
            return current.Last().AddDays(1).First(dayOfWeek);
        }
    }
}

/*
 * Measures and compares points in time and turns a TimeSpan into display text. The string methods
 * parse both ends and reuse the DateTime versions. TimeStringStyle picks the largest unit the span
 * reaches: 1 h 5 min 30 s shows hours, then minutes as 65 − 60 = 5, then seconds as 3930 − 65·60 =
 * 30.
 */
using System;

namespace RaldaZa.Framework.Extension
{
    public class DateTimeHelper
    {
        
        public static TimeSpan TimeSpanByDateTime(DateTime bTime, DateTime eTime)
        {
            // Duration drops the sign, so 10:00 to 09:30 gives the same 30 minutes as 09:30 to
            // 10:00.
            return (eTime - bTime).Duration();
        }

      
        public static TimeSpan TimeSpanInfoByString(string bTime, string eTime)
        {
            // Parsing uses the current culture; text that is not a date throws FormatException.
            DateTime d1 = Convert.ToDateTime(bTime);
            DateTime d2 = Convert.ToDateTime(eTime);

            return TimeSpanByDateTime(d1, d2);
        }

      
        public static int CompareToDatetimeByString(string bTime, string eTime)
        {
            DateTime d1 = Convert.ToDateTime(bTime);
            DateTime d2 = Convert.ToDateTime(eTime);
            // Less than zero when bTime is earlier, zero when equal, greater than zero when later.
            return DateTime.Compare(d1, d2);
        }

      
        public static string TimeSpanParseString(TimeSpan ts)
        {
            string strUserTime = string.Format("本页上次所花时间(毫秒):{0:G}", Math.Ceiling(ts.TotalMilliseconds));

            return strUserTime;
        }

      
        /// <summary>
        /// A call with only ts binds to the one-argument overload, so this one runs only with an
        /// explicit i; any i other than 1 returns null.
        /// </summary>
        public static string TimeSpanParseString(TimeSpan ts, int i = 0)
        {
            string strUserTime = null;


            if (i == 1)
            {
                strUserTime = "本页上次所花时间(毫秒):" + Math.Ceiling(ts.TotalMilliseconds) + "<br>" + "hours:" + ts.TotalHours +
                              "<br>" + "minutes:" + ts.TotalMinutes + "<br>" + "seconds:" + ts.TotalSeconds + "<br>" + "milliseconds:" +
                              ts.TotalMilliseconds;
            }

            return strUserTime;
        }

      
        public static string TimeStringStyle(TimeSpan ts)
        {
            double totalHours = ts.TotalHours;
            double totalMinutes = ts.TotalMinutes;
            double totalSeconds = ts.TotalSeconds;
            double totalMilliseconds = ts.TotalMilliseconds;

            string strUserTime = null;

            if (totalHours >= 1)
            {
                strUserTime =  Math.Floor(totalHours)+"小时"+ Math.Floor(totalMinutes-Math.Floor(totalHours)*60) +"分"+
                              Math.Floor(totalSeconds - Math.Floor(totalMinutes) * 60) + "秒";
            }
            if(totalHours < 1 && totalMinutes >= 1)
            {
                strUserTime = Math.Floor(totalMinutes) + "分" +
                              Math.Floor(totalSeconds - Math.Floor(totalMinutes) * 60) + "秒";
            }
            if (totalMinutes < 1 && totalSeconds >= 1)
            {
                 strUserTime = Math.Floor(totalSeconds) + "秒" +
                              Math.Floor(totalMilliseconds - Math.Floor(totalSeconds) * 1000) + "毫秒";
            }

            if (totalMinutes < 1 && totalSeconds < 1)
            {
                // Below one second floor(totalSeconds) is 0, so this is just the whole
                // milliseconds: 0.25 s gives 250.
                strUserTime = Math.Floor(totalMilliseconds - Math.Floor(totalSeconds) * 1000) + "毫秒";
            }
            return strUserTime;
        }
    }
}

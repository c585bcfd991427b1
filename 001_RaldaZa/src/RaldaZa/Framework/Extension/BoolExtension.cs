/*
 * Maps true to 1 and false to 0, and gives that number as text ("1" or "0").
 */
using System;

namespace RaldaZa.Framework.Extension
{
    public static class BoolExtension
    {
        public static Int32 ToInt(this bool bol)
        {
            if (bol == true)
                return 1;
            else
                return 0;
        }

        /// <summary>
        /// Written as b.ToString(), a call binds to bool's own method and yields "True"; this one
        /// runs only when called as BoolExtension.ToString(b).
        /// </summary>
        public static string ToString(this bool bol)
        {
            return bol.ToInt() + "";
        }
    }
}

using System;

namespace RaldaZa.QD2013.WorkSpace.Forms
{
    /// <summary>
    /// Number formats of the windows.
    /// </summary>
    public static class FormatUtil
    {
        /// <summary>
        /// The number rounded (half away from zero) to the digits given, as text without trailing zeros: 0.125 with 2 gives "0.13", 1.5 with 2 gives "1.5".
        /// </summary>
        public static string ToRoundString(double value, int digits)
        {
            return Math.Round(value, digits, MidpointRounding.AwayFromZero).ToString();
        }
    }
}

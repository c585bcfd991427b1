using System;

namespace RaldaZa.QD2013.Util
{
    /// <summary>
    /// How a value is rounded to its places (RoundHelper.SetWs).
    /// </summary>
    public enum MathRounding
    {
        /// <summary>
        /// 四舍五入：a half goes away from zero (0.125 to two places gives 0.13)
        /// </summary>
        Four5,
    }

    /// <summary>
    /// Rounding of the calculated amounts to the places the project's rules set (InfoExtension.FormatWs).
    /// </summary>
    public static class RoundHelper
    {
        /// <summary>
        /// value rounded to ws places as rounding says.
        /// </summary>
        public static double SetWs(double value, int ws, MathRounding rounding)
        {
            return Math.Round(value, ws, MidpointRounding.AwayFromZero);
        }
    }
}

using System;

namespace RaldaZa.QD2013.HsUI
{
    /// <summary>
    /// Number helpers of the conversion dialogs.
    /// </summary>
    public static class NumUti
    {
        /// <summary>
        /// Rounds to the given digits, halves away from zero (2.345 to 2 digits gives 2.35).
        /// </summary>
        public static double Round(double value, int digits)
        {
            return Math.Round(value, digits, MidpointRounding.AwayFromZero);
        }
    }
}

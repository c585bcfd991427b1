using System;

namespace QB.Core
{
    /// <summary>
    /// Rounding of QB's amounts.
    /// </summary>
    public static class DecimalExtensions
    {
        /// <summary>
        /// The value to the given places: mode 0 rounds half away from zero, any other mode cuts the
        /// further places off.
        /// </summary>
        public static decimal ToDecimal(this decimal value, int decimals, int mode)
        {
            if (mode == 0)
            {
                return Math.Round(value, decimals, MidpointRounding.AwayFromZero);
            }
            decimal factor = (decimal)Math.Pow(10, decimals);
            return Math.Truncate(value * factor) / factor;
        }

        /// <summary>
        /// The number the text holds (0 when it holds none).
        /// </summary>
        public static decimal ToDecimal(this string value)
        {
            decimal number;
            return decimal.TryParse(value, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out number) ? number : 0m;
        }

        /// <summary>
        /// The value rounded half away from zero to a whole number.
        /// </summary>
        public static int ToInt(this decimal value)
        {
            return (int)Math.Round(value, 0, MidpointRounding.AwayFromZero);
        }
    }
}

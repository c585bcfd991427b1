using System;
using System.Globalization;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Reads the loosely typed values of extension properties (GetExtPropValue) as text or
    /// numbers.
    /// </summary>
    public static class ValTools
    {
        /// <summary>
        /// The value as text; empty for null.
        /// </summary>
        public static string GetString(object value)
        {
            return value == null ? string.Empty : Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The value as a number: numbers as they are, text parsed (invariant, then current
        /// culture); 0 for null, empty or unreadable values.
        /// </summary>
        public static double GetDouble(object value)
        {
            if (value == null || value is DBNull)
            {
                return 0;
            }
            if (value is IConvertible && !(value is string))
            {
                try
                {
                    return Convert.ToDouble(value, CultureInfo.InvariantCulture);
                }
                catch (FormatException)
                {
                    return 0;
                }
                catch (InvalidCastException)
                {
                    return 0;
                }
            }
            double result;
            string text = value.ToString().Trim();
            if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out result)
                || double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out result))
            {
                return result;
            }
            return 0;
        }
    }
}

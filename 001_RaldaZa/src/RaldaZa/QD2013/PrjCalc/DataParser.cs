using System;
using System.Globalization;

namespace RaldaZa.QD2013.PrjCalc
{
    /// <summary>
    /// Number reading and rounding for the calculator: values held as text or objects (element
    /// tags, expression results) are read as doubles, and amounts are kept to two places.
    /// </summary>
    public static class DataParser
    {
        public static bool CanPrase2Double(object value, out double result)
        {
            result = 0.0;
            if (value == null)
            {
                return false;
            }
            if (value is IConvertible && !(value is string))
            {
                try
                {
                    result = Convert.ToDouble(value, CultureInfo.InvariantCulture);
                    return true;
                }
                catch (FormatException) { return false; }
                catch (InvalidCastException) { return false; }
            }
            return double.TryParse(value.ToString().Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out result);
        }

        /// <summary>
        /// The value read as a double, or defaultValue when it is empty or no number.
        /// </summary>
        public static double GetDoubleFromText(object value, double defaultValue)
        {
            double result;
            return CanPrase2Double(value, out result) ? result : defaultValue;
        }

        /// <summary>
        /// Rounds to two decimal places, halves away from zero, on the decimal value so that 2.345
        /// gives 2.35; NaN and infinities are returned as they are.
        /// </summary>
        public static double Keep2Double(double value)
        {
            if (double.IsNaN(value) || double.IsInfinity(value))
            {
                return value;
            }
            return (double)Math.Round((decimal)value, 2, MidpointRounding.AwayFromZero);
        }
    }
}

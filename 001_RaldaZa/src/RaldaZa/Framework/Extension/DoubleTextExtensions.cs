using System.Globalization;

namespace RaldaZa.Framework.Extension
{
    /// <summary>
    /// Numbers as the exports write them: invariant text ("12.5").
    /// </summary>
    public static class DoubleTextExtensions
    {
        public static string DoubleToStr(this double value)
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// A number given as text, written invariantly; text that is no number stays as it is.
        /// </summary>
        public static string DoubleToStr(this string value)
        {
            double number;
            return double.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out number) ? number.DoubleToStr() : value;
        }
    }
}

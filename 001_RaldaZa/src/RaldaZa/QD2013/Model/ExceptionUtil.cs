using System.Globalization;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Checks on the text of conversion operations (HsDeleteDemcOpr).
    /// </summary>
    public static class ExceptionUtil
    {
        /// <summary>
        /// True when the whole text is a number ("2", "1.5", "-3"); result then holds its value,
        /// otherwise 0.
        /// </summary>
        public static bool IsNumberic(string text, out double result)
        {
            return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out result);
        }
    }
}

// Stand-in for the maker's calculation-formula library (namespace CXDEV0.Src.CalcConfig): only COMB_SL,
// which the main-material match items call to take a line's quantity from its text or its number.
using System.Globalization;

namespace CXDEV0.Src.CalcConfig
{
    public static class CalcFormulas
    {
        /// <summary>
        /// The quantity of a line: its text when that reads as a number, else the stored number.
        /// </summary>
        public static double COMB_SL(string slText, double sl)
        {
            double value;
            if (!string.IsNullOrWhiteSpace(slText)
                && double.TryParse(slText.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
            {
                return value;
            }
            return sl;
        }
    }
}

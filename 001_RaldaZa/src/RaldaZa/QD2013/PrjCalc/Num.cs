using System;

namespace RaldaZa.QD2013.PrjCalc
{
    /// <summary>
    /// Places for the out value of a TryParse whose value is not kept (only whether the text parses).
    /// </summary>
    public static class Num
    {
        public static double ZeroDou;

        public static decimal ZeroDec;
    }

    /// <summary>
    /// Yes/no texts of the model's flags.
    /// </summary>
    public static class YesStrExtensions
    {
        /// <summary>
        /// "1", "是" or "true" (any case).
        /// </summary>
        public static bool IsYesStr(this string text)
        {
            if (string.IsNullOrEmpty(text))
                return false;
            string s = text.Trim();
            return s == "1" || s == "是" || string.Equals(s, "true", StringComparison.OrdinalIgnoreCase);
        }
    }
}

/*
 * Turns rule-value text with a unit into the trimmed value and the numeric factor written before
 * the unit.
 */
using System.Globalization;
using RaldaZa.QD2013.Model.工具类.ClHz;

namespace RaldaZa.QD2013.Model.Analyze
{
    /// <summary>
    /// 规则取值中的单位：取值可带单位（“m3”），单位前可有数量（“100m3”，即按 100 m3 计）
    /// </summary>
    public static class DanweiUtil
    {
        /// <summary>
        /// 规则的取值；空白的取值为 null（没有取值）
        /// </summary>
        public static object ParseDanwei(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
                return null;
            // Only outer whitespace is removed; the unit text is kept.
            return value.Trim();
        }

        /// <summary>
        /// 单位前的数量（“100m3”为 100）；没有数量或数量为 0 时为 null
        /// </summary>
        public static decimal? ParseDanweiRatio(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
                return null;
            string text = value.Trim();
            // The number is whatever comes before the trailing part returned by
            // GetSingleUnitValue; for "100m3" with "m3" returned, it is "100".
            string number = text.Substring(0, text.Length - Unit.GetSingleUnitValue(text).Length);
            decimal ratio;
            // Invariant culture means "1.5" parses the same everywhere; an empty prefix fails to
            // parse and gives null, like a zero factor.
            if (decimal.TryParse(number, NumberStyles.Number, CultureInfo.InvariantCulture, out ratio) && ratio != 0)
                return ratio;
            return null;
        }
    }
}

/*
 * Lenient conversions used by the fee-setting commands. On null or unusable input each returns a
 * fallback (empty string, false, 0) instead of throwing.
 */
using System;

namespace RaldaZa.QD2013.取费设置
{
    /// <summary>
    /// 取费设置的命令所用的取值与转换
    /// </summary>
    public static class FeeConfigExtensions
    {
        /// <summary>
        /// 值的文字；空为空串
        /// </summary>
        public static string ToStr(this object value)
        {
            return value == null ? "" : value.ToString();
        }

        /// <summary>
        /// 值作是否：bool 即其值；文字 "0"、"false"、空为否，其他文字为是；其他值为否
        /// </summary>
        public static bool ToBool(this object value)
        {
            if (value is bool)
                return (bool)value;
            var text = value as string;
            if (text == null)
                return false;
            text = text.Trim();
            // Example: " 0 " trims to "0" and gives false, "FALSE" gives false, "no" gives true; a
            // boxed int 1 is not a string, so it gives false.
            return text.Length > 0 && text != "0" && !text.Equals("false", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// 值作数；不是数时为 0
        /// </summary>
        public static decimal ToDecimal(this object value)
        {
            if (value == null)
                return 0m;
            decimal result;
            // decimal.TryParse uses the current culture; any text it rejects, such as "abc",
            // becomes 0.
            return decimal.TryParse(value.ToString(), out result) ? result : 0m;
        }

        /// <summary>
        /// 四舍五入到两位小数（五入时远离零）
        /// </summary>
        public static decimal ToDecimal2(this decimal value)
        {
            // Example: 2.345 becomes 2.35 and -2.345 becomes -2.35, where the default banker's
            // rounding would give 2.34 and -2.34.
            return Math.Round(value, 2, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// 值为空时取 alternative 的结果
        /// </summary>
        public static T NullCheck<T>(this T value, Func<T> alternative) where T : class
        {
            // alternative runs only when value is null; a null alternative then yields null.
            return value ?? (alternative == null ? null : alternative());
        }

        /// <summary>
        /// 编码的简写：去掉空白、转成大写（作附加信息的键）
        /// </summary>
        public static string StringSimpleCompress(this string text)
        {
            if (text == null)
                return "";
            var chars = new System.Text.StringBuilder();
            foreach (char c in text)
                if (!char.IsWhiteSpace(c))
                    chars.Append(char.ToUpperInvariant(c));
            // Example: " fy 01 a" becomes "FY01A".
            return chars.ToString();
        }
    }
}

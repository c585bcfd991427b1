/*
 * Lenient conversions of strings and field values, used throughout the framework: trimming,
 * emptiness tests, parsing to numbers, bools, Guids and enums, splitting, and path helpers. Most
 * methods turn null, and in the object overloads DBNull too, into an empty string or zero instead
 * of throwing, so they can be chained straight onto database values. The number parsers do not
 * share one culture: CxToDouble reads invariantly, while SToD, ToDecimal, ToInt32, GetInt,
 * Desimal, AsDecimal and ToObject use the current culture. A few methods still throw on bad input,
 * among them ToObject, To and SToBl.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;

namespace RaldaZa.Framework.Extension
{
    /// <summary>
    /// 字符串和对象转换的容错扩展：null 不抛异常
    /// </summary>
    public static class StringConvertExtensions
    {
        /// <summary>
        /// null 得空串，其余去掉两端空白（含全角空格）
        /// </summary>
        public static string TrimCustom(this string value)
        {
            return value == null ? string.Empty : value.Trim().Trim('\u3000').Trim();
        }

        /// <summary>
        /// null 得空串，其余去掉两端空白
        /// </summary>
        public static string TrimNull(this string value)
        {
            return value == null ? string.Empty : value.Trim();
        }

        /// <summary>
        /// 去掉所有空白字符（含中间和全角空格）；null 得空串
        /// </summary>
        public static string TrimSpace(this string value)
        {
            // Any char.IsWhiteSpace character is dropped, including tabs, line breaks and
            // full-width spaces, so "a b\tc" gives "abc"; the list is sized to the input so it
            // never grows.
            if (value == null) return string.Empty;
            var chars = new List<char>(value.Length);
            foreach (char c in value)
            {
                if (!char.IsWhiteSpace(c)) chars.Add(c);
            }
            return new string(chars.ToArray());
        }

        /// <summary>
        /// 去掉表达式开头的等号，如 "=A*2" 得 "A*2"；null 得空串
        /// </summary>
        public static string TrimStartSign(this string value)
        {
            // Leading blanks go first so a blank before the sign does not block it; every leading
            // '=' is removed ("==A" gives "A"), but blanks after the sign stay (" = A" gives "
            // A").
            return value == null ? string.Empty : value.TrimStart().TrimStart('=');
        }

        /// <summary>
        /// null 得空串，其余 ToString()
        /// </summary>
        public static string ToStringEx(this object value)
        {
            return value == null ? string.Empty : value.ToString();
        }

        /// <summary>
        /// null 或 DBNull 得空串
        /// </summary>
        public static string CxToString(this object value)
        {
            return value == null || value is DBNull ? string.Empty : value.ToString();
        }

        /// <summary>
        /// null 或空串得 defaultValue
        /// </summary>
        public static string CxToString(this string value, string defaultValue)
        {
            // Whitespace-only text counts as a value and comes back unchanged.
            return string.IsNullOrEmpty(value) ? defaultValue : value;
        }

        /// <summary>
        /// null, DBNull or what does not read as a number give 0; a float is taken by its shown
        /// digits (1.1f gives 1.1, not 1.10000002384)
        /// </summary>
        public static double CxToDouble(this object value)
        {
            if (value == null || value is DBNull) return 0;
            // "R" gives the shortest digits that round-trip the float, so 1.1f becomes "1.1" and
            // then 1.1, where a plain widening would give 1.10000002384185791.
            if (value is float) return double.Parse(((float)value).ToString("R", CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
            double result;
            // Convert.ToString with the invariant culture gives text such as "2.5" for 2.5m,
            // whatever the current culture; NumberStyles.Any also accepts thousands separators,
            // exponents and currency signs, and anything else ("abc", true) gives 0.
            return double.TryParse(Convert.ToString(value, CultureInfo.InvariantCulture), NumberStyles.Any, CultureInfo.InvariantCulture, out result) ? result : 0;
        }

        /// <summary>
        /// null 得空串，用于拼接计算式
        /// </summary>
        public static string ShieldingNull(this string value)
        {
            return value ?? string.Empty;
        }

        public static bool NotNullOrEmpty(this string value)
        {
            return !string.IsNullOrEmpty(value);
        }

        public static bool HasValue(this string value)
        {
            return !string.IsNullOrEmpty(value);
        }

        public static bool IsNotNullOrWhiteSpace(this string value)
        {
            return !string.IsNullOrWhiteSpace(value);
        }

        public static bool IsEmptyString(this string value)
        {
            return string.IsNullOrEmpty(value);
        }

        public static bool IsBlank(this string value)
        {
            return string.IsNullOrWhiteSpace(value);
        }

        /// <summary>
        /// 数字文本转 decimal；不能转时得 defaultValue
        /// </summary>
        public static decimal AsDecimal(this string value, decimal defaultValue)
        {
            decimal result;
            // Under a culture whose decimal mark is '.', "1,234.5" gives 1234.5; null or empty
            // text gives defaultValue.
            return decimal.TryParse(value, NumberStyles.Any, CultureInfo.CurrentCulture, out result) ? result : defaultValue;
        }

        /// <summary>
        /// 文本转 double；null、空串和不能转的文本得 0
        /// </summary>
        public static double SToD(this string value)
        {
            double result;
            // Without a style argument this uses the current culture with float and thousands
            // styles, and null fails the parse, giving 0.
            return double.TryParse(value, out result) ? result : 0;
        }

        public static double SToD(this object value)
        {
            // The value is formatted and reparsed in the current culture, so a double survives the
            // trip, but a bool gives 0.
            return value == null || value is DBNull ? 0 : value.ToString().SToD();
        }

        /// <summary>
        /// 对象转 double；null、DBNull 和不能转的值得 0
        /// </summary>
        public static double ToDouble(this object value)
        {
            // Unlike CxToDouble, this reads the value's text in the current culture.
            return value.SToD();
        }

        /// <summary>
        /// 对象转 decimal；null、DBNull 和不能转的值得 0
        /// </summary>
        public static decimal ToDecimal(this object value)
        {
            decimal result;
            // The default number style has no exponent, so "1E3" gives 0.
            return value == null || value is DBNull || !decimal.TryParse(value.ToString(), out result) ? 0 : result;
        }

        /// <summary>
        /// 对象转 int；null、DBNull 和不能转的值得 0，带小数的数值取整
        /// </summary>
        public static int ToInt32(this object value)
        {
            if (value == null || value is DBNull) return 0;
            int result;
            // Whole numbers are tried first; only text with a fraction falls through to the
            // decimal parse below.
            if (int.TryParse(value.ToString(), out result)) return result;
            decimal number;
            // The cast truncates toward zero, so "12.7" gives 12 and "-12.7" gives -12; a decimal
            // outside the int range makes the cast throw OverflowException.
            return decimal.TryParse(value.ToString(), out number) ? (int)number : 0;
        }

        /// <summary>
        /// 文本转成 T：枚举按名称或数值（标志枚举可用逗号分隔），其余按 Convert.ChangeType
        /// </summary>
        public static T ToObject<T>(this string value)
        {
            // Nullable types are unwrapped, so ToObject<int?>("5") converts to int and returns 5
            // as int?.
            Type type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            if (type.IsEnum)
            {
                // Case is ignored, and numeric text is accepted even when no member has that
                // value, so "7" gives (T)7.
                return (T)Enum.Parse(type, value, true);
            }
            // Number and date text is read in the current culture; text that does not fit the type
            // throws.
            return (T)Convert.ChangeType(value, type, CultureInfo.CurrentCulture);
        }

        public static string JoinAsString(this IEnumerable<string> values, string separator)
        {
            return string.Join(separator, values);
        }

        /// <summary>
        /// 四舍五入（远离零），默认保留 2 位小数
        /// </summary>
        public static double Round(this double value, int digits = 2)
        {
            // Midpoints move away from zero: 0.125 gives 0.13 and -2.5 with 0 digits gives -3,
            // where the default banker's rounding would give 0.12 and -2.
            return Math.Round(value, digits, MidpointRounding.AwayFromZero);
        }

        public static bool IsMatch(this string value, string pattern)
        {
            // A null value gives false instead of reaching Regex.
            return value != null && Regex.IsMatch(value, pattern);
        }

        public static bool NotEquals(this string value, string other)
        {
            // Ordinal comparison; two nulls count as equal, so the result is false.
            return !string.Equals(value, other);
        }

        public static bool StartsWithIgnoreCase(this string value, string prefix)
        {
            return value != null && value.StartsWith(prefix, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// 去掉开头 length 个字符；不足时得空串
        /// </summary>
        public static string SubstringSkipLen(this string value, int length)
        {
            // A length equal to the text's length also gives "".
            return value == null || value.Length <= length ? string.Empty : value.Substring(length);
        }

        public static bool IsNull(this object value)
        {
            return value == null;
        }

        public static bool HasContent(this string value)
        {
            return !string.IsNullOrWhiteSpace(value);
        }

        /// <summary>
        /// 按任一分隔符（如半角和全角逗号）拆开，去掉空项；null 得空数组
        /// </summary>
        public static string[] SpliteTabl(this string value, params char[] separators)
        {
            // Example with ',' and '，': "a,,b，c" gives a, b, c; parts are not trimmed, so " "
            // survives as an item. With no separators given, String.Split splits on whitespace.
            return (value ?? string.Empty).Split(separators, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// 按分隔符拆开，去掉空项
        /// </summary>
        public static IEnumerable<string> ToEnumerable(this string value, params char[] separators)
        {
            return (value ?? string.Empty).Split(separators, StringSplitOptions.RemoveEmptyEntries);
        }

        public static string FormatEx(this string format, params object[] args)
        {
            return string.Format(format, args);
        }

        /// <summary>
        /// 文本转 int；null、空串和不能转的文本得 0
        /// </summary>
        public static int GetInt(this string value)
        {
            int result;
            return int.TryParse(value, out result) ? result : 0;
        }

        /// <summary>
        /// 文本转 short；null、空串和不能转的文本得 0
        /// </summary>
        public static short ParseInt16(this string value)
        {
            short result;
            // Text outside the short range, such as "40000", also gives 0.
            return short.TryParse(value, out result) ? result : (short)0;
        }

        /// <summary>
        /// 两数之差小于 1e-6 即视为相等
        /// </summary>
        public static bool ApproxEquals(this double value, double other)
        {
            // The tolerance is absolute, not relative, so 1.0000001 equals 1, while large values
            // that differ only in their last digits may not count as equal.
            return Math.Abs(value - other) < 1e-6;
        }

        /// <summary>
        /// 对象转成 T：null 和 DBNull 得 default(T)，枚举按名称或数值，其余按 Convert.ChangeType
        /// </summary>
        public static T To<T>(this object value)
        {
            if (value == null || value is DBNull) return default(T);
            // A value already of type T comes back unchanged; everything else goes through its
            // text.
            if (value is T) return (T)value;
            // Because of that text step, a double 3.0 read as int gives 3, but 3.5 gives "3.5",
            // which Convert.ChangeType cannot turn into an int, so it throws.
            return value.ToString().ToObject<T>();
        }

        public static string GetFileName(this string path)
        {
            return Path.GetFileName(path);
        }

        public static string GetFileNameWithoutExtension(this string path)
        {
            return Path.GetFileNameWithoutExtension(path);
        }

        public static string GetDirectoryName(this string path)
        {
            return Path.GetDirectoryName(path);
        }

        /// <summary>
        /// 路径最后一级的目录名，如 "D:\\a\\b\\" 得 "b"
        /// </summary>
        public static string GetLastDir(this string path)
        {
            // Trailing separators are stripped first so that Path.GetFileName sees the last
            // directory as a file name.
            return Path.GetFileName((path ?? string.Empty).TrimEnd('\\', '/'));
        }

        public static bool IsNotNullOrStrEmptyOrWhiteSpace(this string value)
        {
            return !string.IsNullOrWhiteSpace(value);
        }

        /// <summary>
        /// null 得空串，其余 ToString()
        /// </summary>
        public static string ToStringValue(this object value)
        {
            return value == null ? string.Empty : value.ToString();
        }

        /// <summary>
        /// null 得空串，其余 ToString()
        /// </summary>
        public static string _ToString(this object value)
        {
            return value == null ? string.Empty : value.ToString();
        }

        /// <summary>
        /// 文本转 decimal；null、空串和不能转的文本得 0
        /// </summary>
        public static decimal Desimal(this string value)
        {
            decimal result;
            return decimal.TryParse(value, out result) ? result : 0;
        }

        /// <summary>
        /// 转 bool：bool 原样，"1"/"0" 和 "true"/"false"（不分大小写）按字面，其余按 Convert.ToBoolean，不能转时抛异常
        /// </summary>
        public static bool SToBl(this object value)
        {
            if (value is bool) return (bool)value;
            // The text is trimmed, so " 1 " counts as true.
            string text = value == null ? string.Empty : value.ToString().Trim();
            if (text == "1") return true;
            if (text == "0") return false;
            bool result;
            if (bool.TryParse(text, out result)) return result;
            // Reached for other text and other types: a number such as 2 gives true, null gives
            // false, text such as "yes" throws FormatException, and a type Convert cannot handle
            // throws InvalidCastException.
            return Convert.ToBoolean(value, CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// 同 SToBl，但不能转时得 false
        /// </summary>
        public static bool SToBlIgnoreErr(this object value)
        {
            // Only the two exceptions Convert.ToBoolean raises for bad text and unconvertible
            // types are caught; any other exception propagates.
            try
            {
                return value.SToBl();
            }
            catch (FormatException)
            {
                return false;
            }
            catch (InvalidCastException)
            {
                return false;
            }
        }

        /// <summary>
        /// 数值的小数位数，如 0.07 得 2，用作舍入位数
        /// </summary>
        public static int ToRoundDecs(this double value)
        {
            // The pattern keeps at most 15 decimals and drops trailing zeros: 0.07 gives "0.07",
            // the dot is at 1, and 4 - 1 - 1 = 2; 12.50 gives 1, and a whole number has no dot and
            // gives 0.
            string text = Math.Abs(value).ToString("0.###############", CultureInfo.InvariantCulture);
            int dot = text.IndexOf('.');
            return dot < 0 ? 0 : text.Length - dot - 1;
        }

        /// <summary>
        /// 第一个分隔符前的部分；count 为分隔符出现的次数，没有分隔符时得整个字符串和 0
        /// </summary>
        public static string FirstSplitStr(this string value, string separator, out int count)
        {
            // StringSplitOptions.None keeps empty parts, so count equals the number of separators:
            // "a-b-c" with "-" gives "a" and 2; null gives "" and 0.
            string[] parts = (value ?? string.Empty).Split(new[] { separator }, StringSplitOptions.None);
            count = parts.Length - 1;
            return parts[0];
        }

        /// <summary>
        /// 最后一个分隔符后的部分；count 为分隔符出现的次数，没有分隔符时得整个字符串和 0
        /// </summary>
        public static string LastSplitStr(this string value, string separator, out int count)
        {
            string[] parts = (value ?? string.Empty).Split(new[] { separator }, StringSplitOptions.None);
            count = parts.Length - 1;
            // "a-b-c" gives "c"; a trailing separator, as in "a-", gives "".
            return parts[parts.Length - 1];
        }

        /// <summary>
        /// 文本的 UTF-8 字节
        /// </summary>
        public static byte[] AsFromUtf8String(this string text)
        {
            // Unlike the other helpers, null text is not shielded, and GetBytes throws.
            return System.Text.Encoding.UTF8.GetBytes(text);
        }

        /// <summary>
        /// The text as a whole number (trimmed first when trim is set); defaultValue when it is none.
        /// </summary>
        public static int ToInt32OrDefault(this string text, int defaultValue, bool trim = false)
        {
            int value;
            if (text != null && trim)
                text = text.Trim();
            // Current-culture integer parse: "5.0" and out-of-range text give defaultValue.
            return int.TryParse(text, out value) ? value : defaultValue;
        }

        /// <summary>
        /// The Guid the text holds; Guid.Empty for null, empty or other text.
        /// </summary>
        public static System.Guid ToGuid(this string text)
        {
            System.Guid value;
            // Guid.TryParse accepts the usual forms, with or without hyphens and braces.
            return System.Guid.TryParse(text, out value) ? value : System.Guid.Empty;
        }

        /// <summary>
        /// Where the part stands in the text (ordinal); -1 when either is null or the part is not in it.
        /// </summary>
        public static int CxIndexOf(this string text, string part)
        {
            if (text == null || part == null)
                return -1;
            // An empty part is found at 0.
            return text.IndexOf(part, System.StringComparison.Ordinal);
        }

        /// <summary>
        /// The text holds the key (without regard to case); an empty key is found in any text.
        /// </summary>
        public static bool SmartSearch(this string value, string key)
        {
            // A null value is searched as "", so it matches only an empty key.
            return string.IsNullOrEmpty(key) || (value ?? "").IndexOf(key, StringComparison.OrdinalIgnoreCase) >= 0;
        }
    }
}

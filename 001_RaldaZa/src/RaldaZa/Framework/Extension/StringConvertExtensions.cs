using System;
using System.Collections.Generic;
using System.Globalization;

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
            return string.IsNullOrEmpty(value) ? defaultValue : value;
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
            return decimal.TryParse(value, NumberStyles.Any, CultureInfo.CurrentCulture, out result) ? result : defaultValue;
        }

        /// <summary>
        /// 文本转 double；null、空串和不能转的文本得 0
        /// </summary>
        public static double SToD(this string value)
        {
            double result;
            return double.TryParse(value, out result) ? result : 0;
        }

        public static double SToD(this object value)
        {
            return value == null || value is DBNull ? 0 : value.ToString().SToD();
        }

        /// <summary>
        /// 对象转 double；null、DBNull 和不能转的值得 0
        /// </summary>
        public static double ToDouble(this object value)
        {
            return value.SToD();
        }

        /// <summary>
        /// 对象转 decimal；null、DBNull 和不能转的值得 0
        /// </summary>
        public static decimal ToDecimal(this object value)
        {
            decimal result;
            return value == null || value is DBNull || !decimal.TryParse(value.ToString(), out result) ? 0 : result;
        }

        /// <summary>
        /// 对象转 int；null、DBNull 和不能转的值得 0，带小数的数值取整
        /// </summary>
        public static int ToInt32(this object value)
        {
            if (value == null || value is DBNull) return 0;
            int result;
            if (int.TryParse(value.ToString(), out result)) return result;
            decimal number;
            return decimal.TryParse(value.ToString(), out number) ? (int)number : 0;
        }

        /// <summary>
        /// 文本转成 T：枚举按名称或数值（标志枚举可用逗号分隔），其余按 Convert.ChangeType
        /// </summary>
        public static T ToObject<T>(this string value)
        {
            Type type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            if (type.IsEnum)
            {
                return (T)Enum.Parse(type, value, true);
            }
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
            return Math.Round(value, digits, MidpointRounding.AwayFromZero);
        }
    }
}

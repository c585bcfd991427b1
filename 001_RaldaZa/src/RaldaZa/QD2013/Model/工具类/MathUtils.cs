/*
 * Reads numbers and text from loosely typed values without throwing. All numeric readers go
 * through TryGetDouble, which accepts boxed numbers or invariant-culture text, and each public
 * method falls back to a default when reading fails. QueryGeneralType maps a file name's extension
 * to a broad file kind.
 */
using System;
using System.Globalization;

namespace RaldaZa.QD2013.Model.工具类
{
    /// <summary>
    /// 取值工具：取第一个非空的文字，把文字或数值读成数字，读不出时用给定的缺省值而不抛异常。
    /// </summary>
    public static class MathUtils
    {
        /// <summary>
        /// 第一个非空的文字；都为空时为 defaultValue
        /// </summary>
        public static string GetStrNoempty(string value, string other, string defaultValue)
        {
            // Null and empty both count as missing; whitespace-only text counts as present and is
            // returned.
            if (!string.IsNullOrEmpty(value))
                return value;
            if (!string.IsNullOrEmpty(other))
                return other;
            return defaultValue;
        }

        /// <summary>
        /// 读成数字；null、空白或不是数字时为 0
        /// </summary>
        public static double GetDoubleNoeof(object value)
        {
            double result;
            // A NaN double also gives 0, since TryGetDouble rejects it.
            return TryGetDouble(value, out result) ? result : 0;
        }

        /// <summary>
        /// 第一个能读成数字的值；value 和 other 都读不出时为 defaultValue
        /// </summary>
        public static double GetDoubleNoeof(object value, object other, double defaultValue)
        {
            double result;
            // value wins whenever it reads, even as 0: ("0", "5", 1) gives 0, while ("abc", "5",
            // 1) gives 5.
            if (TryGetDouble(value, out result))
                return result;
            if (TryGetDouble(other, out result))
                return result;
            return defaultValue;
        }

        /// <summary>
        /// 读成整数；null、空白或不是整数时为 defaultValue
        /// </summary>
        public static int GetIntNoeof(string value, int defaultValue = 0)
        {
            int result;
            // Trimmed and parsed with the invariant culture, so " 42 " gives 42, while "4.2" or a
            // value beyond int range falls back to defaultValue.
            if (value != null && int.TryParse(value.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out result))
                return result;
            return defaultValue;
        }

        /// <summary>
        /// 去掉两端空白后相同（区分大小写）；两个都为 null 时也相同
        /// </summary>
        public static bool equalsWith(string value, string other)
        {
            // When exactly one side is null the result is false, even if the other is empty or
            // whitespace.
            if (value == null || other == null)
                return value == other;
            return string.Equals(value.Trim(), other.Trim(), StringComparison.Ordinal);
        }

        /// <summary>
        /// 读成数字后为 0（读不出数字的也算 0）
        /// </summary>
        public static bool ZeroJudge(object value)
        {
            // Because unreadable values read as 0, null, "" and "abc" all count as zero.
            return GetDoubleNoeof(value) == 0;
        }

        private static bool TryGetDouble(object value, out double result)
        {
            result = 0;
            if (value == null)
                return false;
            if (value is double)
            {
                result = (double)value;
                // A boxed double is taken as it is, except that NaN counts as unreadable;
                // infinities pass.
                return !double.IsNaN(result);
            }
            // These boxed types convert directly; any other value, such as a byte or an unsigned
            // number, goes through the text path below.
            if (value is float || value is decimal || value is int || value is long || value is short)
            {
                result = Convert.ToDouble(value, CultureInfo.InvariantCulture);
                return true;
            }
            string text = value.ToString().Trim();
            // Float style with the invariant culture reads "1.5" and "1e3", but not "1,5" or
            // thousands separators such as "1,000".
            return text.Length > 0 && double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out result);
        }
        /// <summary>
        /// The general kind of a file by the ending of its name.
        /// </summary>
        public static GeneralFileType QueryGeneralType(string fileName)
        {
            // A null name or a name without an extension gives Other. Case is ignored, so .PDF is
            // Office.
            string ext = (System.IO.Path.GetExtension(fileName ?? "") ?? "").ToLowerInvariant();
            switch (ext)
            {
                case ".xml":
                case ".txt":
                case ".json":
                    return GeneralFileType.Text;
                case ".zip":
                case ".rar":
                case ".7z":
                    return GeneralFileType.Archive;
                case ".xls":
                case ".xlsx":
                case ".doc":
                case ".docx":
                case ".pdf":
                    return GeneralFileType.Office;
                case ".png":
                case ".jpg":
                case ".jpeg":
                case ".bmp":
                case ".gif":
                    return GeneralFileType.Image;
                default:
                    return GeneralFileType.Other;
            }
        }
    }
}

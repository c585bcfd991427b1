using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace RaldaZa.Framework.Core.NORDAVEL
{
    /// <summary>
    /// 服务返回文字的编码处理
    /// </summary>
    public static class EncodingServeUtils
    {
        /// <summary>
        /// Matches a backslash, "u" and exactly four hex digits, capturing the digits.
        /// </summary>
        private static readonly Regex UnicodeEscape = new Regex(@"\\u([0-9a-fA-F]{4})");

        /// <summary>
        /// 把服务返回的文字中的 \uXXXX 转义还原为字符(如中文)；其余不变
        /// </summary>
        public static string EncodingForString(string text)
        {
            // Null or empty text is returned as is.
            if (string.IsNullOrEmpty(text))
                return text;
            return UnicodeEscape.Replace(text, m => ((char)int.Parse(m.Groups[1].Value, NumberStyles.HexNumber)).ToString());
        }
    }
}

using System.Text.RegularExpressions;

namespace RaldaZa.Framework
{
    /// <summary>
    /// 文本替换
    /// </summary>
    public static class RegexUtils
    {
        /// <summary>
        /// 把 input 中出现的 text 原样(不按正则语法)全部替换为 replacement，如 "[]"、"&lt;&gt;"
        /// </summary>
        public static string Replace(string input, string text, string replacement)
        {
            return Regex.Replace(input, Regex.Escape(text), replacement);
        }
    }
}

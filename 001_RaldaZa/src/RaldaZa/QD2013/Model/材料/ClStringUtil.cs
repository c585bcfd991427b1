/*
 * Strips every whitespace character from a material name, so names that differ only in spacing
 * compare equal.
 */
using System.Text;

namespace RaldaZa.QD2013.Model.材料
{
    /// <summary>
    /// 材料名称的比较用文字
    /// </summary>
    public static class ClStringUtil
    {
        /// <summary>
        /// 去掉名称中的所有空白（半角、全角空格、制表符等），如 "钢 筋　Φ10" 得 "钢筋Φ10"
        /// </summary>
        public static string RemoveSpecSeparatorChar(string value)
        {
            // Null and empty input are returned unchanged, so a null name stays null and does not
            // become "".
            if (string.IsNullOrEmpty(value))
                return value;
            var builder = new StringBuilder(value.Length);
            foreach (char c in value)
            {
                // char.IsWhiteSpace also matches full-width spaces and tabs, which a plain ' '
                // check would miss.
                if (!char.IsWhiteSpace(c))
                    builder.Append(c);
            }
            return builder.ToString();
        }
    }
}

/*
 * Turns any text into a single file name by replacing each invalid file-name character, separators
 * included, with '_'; null becomes empty, and "a/b:c" becomes "a_b_c".
 */
using System.IO;
using System.Text;

namespace RaldaZa.Framework.Common
{
    /// <summary>
    /// 路径工具
    /// </summary>
    public static class PathUtil
    {
        /// <summary>
        /// 把文本变成可作文件名（和缓存键）使用的形式：文件名中不允许的字符换成下划线
        /// </summary>
        public static string ShellPath(string text)
        {
            if (text == null)
                return string.Empty;
            StringBuilder result = new StringBuilder(text);
            foreach (char invalid in Path.GetInvalidFileNameChars())
                result.Replace(invalid, '_');
            return result.ToString();
        }
    }
}

/*
 * Extension that trims the first path's folder one level at a time until every path starts with
 * it, ignoring case. For "C:\a\b\x.txt" and "C:\a\c\y.txt" it gives "C:\a", and "" when nothing is
 * shared or the array is null or empty.
 */
using System;
using System.IO;
using System.Linq;

namespace RaldaZa.QD2013.AppUtils
{
    /// <summary>
    /// The common leading folder of several paths.
    /// </summary>
    public static class PathArrayExtensions
    {
        public static string GetCommPath(this string[] paths)
        {
            if (paths == null || paths.Length == 0)
                return "";
            string common = Path.GetDirectoryName(paths[0]) ?? "";
            while (common.Length > 0 && !paths.All(p => p.StartsWith(common, StringComparison.OrdinalIgnoreCase)))
                common = Path.GetDirectoryName(common) ?? "";
            return common;
        }
    }
}

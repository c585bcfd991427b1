/*
 * Holds static string-keyed groups of string lists, include and exclude string sets, and a loaded
 * flag.
 */
using RaldaZa.GDUtils;
using System.Collections.Generic;

namespace RaldaZa.QD2013.QDCommon
{
    public abstract class QfszSetting
    {
        private static bool loaded;
        private static Dictionary<string, List<string>> groups;
        private static HashSet<string> includes;
        private static HashSet<string> excludes;
        internal static QfszSetting instance;
    }
}

using System.Text.RegularExpressions;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDBusiness.计算.Common;

namespace RaldaZa.QD2013.QDBusiness.计算
{
    /// <summary>
    /// Matching a line's amount or unit against a rule's content.
    /// </summary>
    public static class MapUtils
    {
        /// <summary>
        /// Whether the line's amount equals the number the rule names.
        /// </summary>
        public static bool IsSameHJOrIjkToHljslQdNumber25(HLItem hlItem, string nr, bool exact)
        {
            double value;
            if (hlItem == null || !double.TryParse(nr, out value))
            {
                return false;
            }
            return System.Math.Abs(hlItem.HJ - value) < 1E-6;
        }

        /// <summary>
        /// The unit of a quantity text ("10m3" gives "m3").
        /// </summary>
        public static string GetGclDw(string gcl)
        {
            if (string.IsNullOrEmpty(gcl))
            {
                return "";
            }
            return Regex.Replace(gcl, @"^[\s\d\.\+\-\*/\(\)]+", "");
        }
    
        /// <summary>
        /// A temporary item standing for an adjustment total (替换调整): its code is the total's key, its quantity the
        /// total's quantity times its factor.
        /// </summary>
        internal static XmItem CreateTemItemFromThTzTotalInfo(ThTzTotalInfo info)
        {
            return new XmItem { BH = info.Hsbm, SL = info.Sl * info.Xs };
        }
}
}

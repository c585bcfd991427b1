using System;
using System.Linq;

namespace BLL
{
    /// <summary>
    /// Text and number helpers for bill rows.
    /// </summary>
    public static class UtilityBll
    {
        /// <summary>
        /// 特征汇总: the item features written one per line, gathered into one line joined by ';'.
        /// Blank lines are dropped; null gives an empty text.
        /// </summary>
        public static string GetXmtz2(string xmtz)
        {
            if (string.IsNullOrEmpty(xmtz)) return string.Empty;
            var lines = xmtz.Split(new[] { "\r\n", "\n", "\r" }, StringSplitOptions.None)
                .Select(x => x.Trim())
                .Where(x => x.Length > 0);
            return string.Join(";", lines);
        }

        /// <summary>
        /// Quantity as shown for the given format type: two decimals, as the main program's
        /// XmItem.GetFormatSl gives every rule, midpoints away from zero.
        /// </summary>
        public static decimal GetFormatSl(decimal sl, string fmtsltype)
        {
            return Math.Round(sl, 2, MidpointRounding.AwayFromZero);
        }
    }
}

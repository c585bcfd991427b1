using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QDBusiness.自动调价
{
    /// <summary>
    /// The adjustment's number helpers: a ratio as percent text, decimals cut off or carried up.
    /// </summary>
    public static class AdjustPriceHelper
    {
        /// <summary>
        /// The ratio as percent text with two decimals ("12.50%"); with sign, a "+" before a rise.
        /// </summary>
        public static string PText(double ratio, bool withSign)
        {
            string text = (ratio * 100).ToString("0.00") + "%";
            return withSign && ratio > 0 ? "+" + text : text;
        }

        /// <summary>
        /// The value with the decimals after the given place cut off (toward zero).
        /// </summary>
        public static double RemoveDecimal(double value, int decimals)
        {
            double scale = Math.Pow(10, decimals);
            return Math.Truncate(Math.Round(value * scale, 6)) / scale;
        }

        /// <summary>
        /// The value carried up (away from zero) at the given place.
        /// </summary>
        public static double CarryDecimal(double value, int decimals)
        {
            double scale = Math.Pow(10, decimals);
            double scaled = Math.Round(value * scale, 6);
            return (scaled < 0 ? Math.Floor(scaled) : Math.Ceiling(scaled)) / scale;
        }

        /// <summary>
        /// The value the items are ordered by.
        /// </summary>
        public static double CompareHashCode(this double value)
        {
            return value;
        }

        /// <summary>
        /// The kinds a kind stands for, as a query.
        /// </summary>
        public static IQueryable<ElementMatchType> AsQueryable(this ElementMatchType type)
        {
            return new[] { type }.AsQueryable();
        }
    }

    /// <summary>
    /// The adjustment's trace, written to the debug output.
    /// </summary>
    public static class DebugHelper
    {
        public static void Err(string message)
        {
            Debug.WriteLine(message);
        }
    }

    /// <summary>
    /// The adjustment's message box.
    /// </summary>
    public static class CxMessageBox
    {
        public static DialogResult Show(string text, string caption)
        {
            return MessageBox.Show(text, caption);
        }

        public static DialogResult Show(string text)
        {
            return MessageBox.Show(text);
        }
    }

    /// <summary>
    /// The adjustable rows (工料机, TZ_GCLJ) of the project being adjusted: the helper hands its
    /// rows in (Rows); a query keeps the rows of the kinds its "elementType=" terms name (all rows
    /// for the list of every row).
    /// </summary>
    public static class DbHelper
    {
        public const string TableSql_LFItems = "Select * from TZ_GCLJ WHERE controlpriceid=prjid and prjid=@PrjID order by ID";

        public static List<VMAdjustObject> Rows = new List<VMAdjustObject>();

        public static IEnumerable<VMAdjustObject> QueryExecute_GCLJ(string sql)
        {
            var kinds = Regex.Matches(sql, @"elementType=(-?\d+)").Cast<Match>().Select(m => int.Parse(m.Groups[1].Value)).ToList();
            return Rows.Where(row => kinds.Count == 0 || kinds.Contains((int)row.ElementType)).ToList();
        }
    }
}

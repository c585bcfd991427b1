using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.PrjCalc
{
    /// <summary>
    /// Works the formulas of a fee table out (FyCxCalctor, GsFyCxCalctor): each name in a formula is the code (BL)
    /// or name of a row of the table, whose amount it stands for; a name no row holds counts as 0. The formulas are
    /// worked out by the calculation's parser (ParserManager.DefaultParser).
    /// </summary>
    public static class FyHlParser
    {
        /// <summary>
        /// The value of a formula of the table's rows.
        /// </summary>
        public static FyHlResult Eval(FyTable table, string exp)
        {
            return Eval(table, exp, null);
        }

        /// <summary>
        /// The value of a formula of the table's rows; a name isSqName accepts is first looked for among the
        /// table's construction-plan rows (SQRGFCS, SQJXSYFCS, SQFYCS).
        /// </summary>
        public static FyHlResult Eval(FyTable table, string exp, Func<string, bool> isSqName)
        {
            return new FyHlResult(Parse(exp, name =>
            {
                if (table == null)
                    return 0.0;
                if (isSqName != null && isSqName(name))
                {
                    var sqRow = FindRow(table.SQRGFCS.Concat(table.SQJXSYFCS).Concat(table.SQFYCS), name);
                    if (sqRow != null)
                        return sqRow.Value ?? 0;
                }
                var row = table.FyItems == null ? null : FindRow(table.FyItems.SelectMany(p => p.GetChildItemsFromThis()), name);
                return row == null ? 0.0 : row.Value ?? 0;
            }));
        }

        /// <summary>
        /// The value of a formula of the summary table's rows.
        /// </summary>
        public static FyHlResult Eval(DalrenorGsHzInfo table, string exp)
        {
            return new FyHlResult(Parse(exp, name =>
            {
                if (table == null || table.FyItems == null)
                    return 0.0;
                var row = FindRow(table.FyItems.SelectMany(p => p.GetChildItemsFromThis()), name);
                return row == null ? 0.0 : row.Value ?? 0;
            }));
        }

        /// <summary>
        /// A rate written as a number or a formula of numbers, rounded half away from zero to the given places;
        /// empty text is 0.
        /// </summary>
        public static double Parse(string exp, int decimals)
        {
            return Math.Round(Parse(exp, name => 0.0), decimals, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// The value of a formula, each name in it taken from getValue; empty text, or text the parser can not
        /// read, is 0.
        /// </summary>
        public static double Parse(string exp, Func<string, double> getValue)
        {
            if (string.IsNullOrWhiteSpace(exp))
                return 0.0;
            double number;
            if (double.TryParse(exp.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                return number;
            try
            {
                return Convert.ToDouble(ParserManager.DefaultParser.Parse(exp, getValue), CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return 0.0;
            }
        }

        private static FyItem FindRow(IEnumerable<FyItem> rows, string name)
        {
            return rows.FirstOrDefault(p => string.Equals(p.BL, name, StringComparison.OrdinalIgnoreCase))
                ?? rows.FirstOrDefault(p => p.Name == name);
        }
    }

    /// <summary>
    /// The value a fee-table formula gave (FyHlParser.Eval): a number.
    /// </summary>
    public class FyHlResult
    {
        public FyHlResult(double value)
        {
            Value = value;
        }

        public object Value { get; private set; }
    }

    /// <summary>
    /// The places values of the calculation are rounded to.
    /// </summary>
    public static class RoundData
    {
        /// <summary>
        /// 费率小数位: the places of a fee row's rate.
        /// </summary>
        public const int FLXS = 2;
    }

    /// <summary>
    /// The rates of the fee schemes (方案费率) by scheme rate and fee code. The program ships no scheme rates, so a
    /// row keeps the rate it was given.
    /// </summary>
    public static class FyProvider
    {
        /// <summary>
        /// The rate the scheme of rate xfl gives the fee of the code; false when the scheme gives it none.
        /// </summary>
        public static bool GetFyFlByLb(double xfl, string code, out object fl)
        {
            fl = null;
            return false;
        }
    }

    public static class PrjCalcExtensions
    {
        /// <summary>
        /// The text, empty for null.
        /// </summary>
        public static string ToSafeString(this object value)
        {
            return value == null ? string.Empty : value.ToString();
        }
    }
}

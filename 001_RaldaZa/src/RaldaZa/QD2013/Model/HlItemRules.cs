using System;
using System.Collections;
using System.Linq;
using System.Text.RegularExpressions;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// The data version the project's resource lines follow.
    /// </summary>
    public static class DataAccess
    {
        public const string OldVersion = "Old";
        public const string DEVersion = "DE";

        /// <summary>
        /// OldVersion, DEVersion or empty (the current version).
        /// </summary>
        public static string DataVersion { get; set; } = string.Empty;

        public static bool IsOldVersion()
        {
            return DataVersion == OldVersion;
        }

        public static bool IsDEVersion()
        {
            return DataVersion == DEVersion;
        }

        /// <summary>
        /// An empty 量价复核 (quantity and price review) table: one row per reviewed bill.
        /// </summary>
        public static System.Data.DataTable CreateQDReview()
        {
            System.Data.DataTable table = new System.Data.DataTable("QDReview");
            table.Columns.Add("BH", typeof(string));
            table.Columns.Add("MC", typeof(string));
            table.Columns.Add("DW", typeof(string));
            table.Columns.Add("SL", typeof(double));
            table.Columns.Add("DJ", typeof(double));
            return table;
        }
    }

    /// <summary>
    /// Flags that hold for the span of one request on the resource lines.
    /// </summary>
    public static class TurnRequest
    {
        /// <summary>
        /// Set while materials are assigned to a line (含量分配).
        /// </summary>
        public static bool IsHlkwFenpei { get; set; }

        /// <summary>
        /// Set while a line's fixed lines below may be recalculated.
        /// </summary>
        public static bool IsAllowFixedChild { get; set; }
    }

    /// <summary>
    /// Token forms of a quantity formula.
    /// </summary>
    public static class ClTokenParse
    {
        /// <summary>
        /// Code prefixes whose old-form formula takes the adjustment token.
        /// </summary>
        public static readonly string[] OldJss_ClItem_SkipAddin = { "020" };

        /// <summary>
        /// Old form: the formula without any white space.
        /// </summary>
        public static string GetToken3(string exp)
        {
            return Regex.Replace(exp ?? string.Empty, @"\s+", string.Empty);
        }

        /// <summary>
        /// Current form: the formula trimmed.
        /// </summary>
        public static string GetToken4(string exp)
        {
            return (exp ?? string.Empty).Trim();
        }
    }

    public static class Ex_Convert
    {
        /// <summary>
        /// The integer in text, or defaultValue when it holds none.
        /// </summary>
        public static int StrToInt(string text, int defaultValue)
        {
            int value;
            return int.TryParse(text, out value) ? value : defaultValue;
        }

        public static long BitAnd(this int value, long mask)
        {
            return value & mask;
        }
    }

    public static class DoubleEx
    {
        /// <summary>
        /// A quantity that is zero, not a number or infinite.
        /// </summary>
        public static bool IsInvalidateSl(double sl)
        {
            return sl == 0 || double.IsNaN(sl) || double.IsInfinity(sl);
        }
    }

    /// <summary>
    /// 综合含量: the content with a surcharge share applied.
    /// </summary>
    public static class JzHJ
    {
        /// <summary>
        /// The content raised by the share gclblr (0.15 for 15%); modify is what was added.
        /// </summary>
        public static double GetShHj(double hl, double gclblr, out double modify)
        {
            double shHj = hl * (1 + gclblr);
            modify = shHj - hl;
            return shHj;
        }
    }

    public static class Converter
    {
        /// <summary>
        /// A copy of value: a clone where it can be cloned, the value itself otherwise.
        /// </summary>
        public static T CopyCloneT<T>(T value)
        {
            var cloneable = value as ICloneable;
            return cloneable != null ? (T)cloneable.Clone() : value;
        }
    }

    public static class HlItemExtensions
    {
        /// <summary>
        /// Whether the key text holds the key character.
        /// </summary>
        public static bool ContainsKeyChar(this string text, char key)
        {
            return text != null && text.IndexOf(key) >= 0;
        }

        /// <summary>
        /// The trimmed text when it holds the trimmed pattern, else null.
        /// </summary>
        public static string TrimAndMatch(this string text, string pattern)
        {
            if (text == null || pattern == null)
            {
                return null;
            }
            string trimmed = text.Trim();
            return trimmed.Contains(pattern.Trim()) ? trimmed : null;
        }

        /// <summary>
        /// An enumerator over source when it is a sequence; over nothing otherwise.
        /// </summary>
        public static IEnumerator CreateForeachObj(this object source)
        {
            var items = source as IEnumerable;
            return (items ?? Enumerable.Empty<object>()).GetEnumerator();
        }

        /// <summary>
        /// Submitted value as text without white space ("" for none).
        /// </summary>
        public static string ToAsciiString(this object value)
        {
            return Regex.Replace(value == null ? string.Empty : value.ToString(), @"\s+", string.Empty);
        }
    }

    public static class RuleValidateUtils
    {
        /// <summary>
        /// The category a line goes by: its project category (xmlb) when it has one and its
        /// SfType does not keep the default (SeDataConstant.Default), its own category (lb)
        /// otherwise. The project number does not change the choice.
        /// </summary>
        public static string GetLbFromLbMatchMode(string sfType, string lb, string xmlb, string itemPrjNumber)
        {
            if (string.IsNullOrEmpty(xmlb) || sfType.ContainsKeyChar(SeDataConstant.Default))
            {
                return lb;
            }
            return xmlb;
        }
    }
}

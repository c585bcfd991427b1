/*
 * Converts between two unit strings. It looks up a factor in a table loaded once into static
 * state, then scales the factor by a power of ten taken from each unit's suffix. GetValue parses
 * both units with ParsDw and tries, in order, a direct row, an inverted reverse row and a ratio of
 * per-unit factors from Dwxs. The cache is static and shared by all callers, and LoadData runs
 * again only while _loaded is false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using RaldaZa.Framework.Extension;

namespace RaldaZa.QdParametric
{
    public static class UnitsConvert
    {
        /// <summary>
        /// Conversion rows in file order, filled only by LoadData.
        /// </summary>
        private static List<UnitItem> _unitItems = new List<UnitItem>();
        /// <summary>
        /// Per-unit factors read through Dwxs; GetValue divides the first unit's entry by the
        /// second's.
        /// </summary>
        private static Dictionary<string, double> _dwxs = new Dictionary<string, double>();
        static bool _loaded;

        /// <summary>
        /// Runs LoadData first if it has not run, then returns the dictionary.
        /// </summary>
        static Dictionary<string, double> Dwxs
        {
            get
            {
                if (!_loaded)
                {
                    LoadData();
                }
                return _dwxs;
            }
        }
        static void LoadData()
        {
            var ss = new SetService();

            var xml = ss.GetContent("単位換算表.xml");
            // Rows are split on the literal text "&#xD;&#xA;", the XML character references for CR
            // LF, and not on real line breaks; empty rows are dropped.
            var items = xml.Split(new string[] { "&#xD;&#xA;" }, StringSplitOptions.RemoveEmptyEntries);
            foreach(var v in items)
            {
                // Fields may be separated by an ASCII comma, a full-width comma or a tab. Rows
                // with fewer than three fields are skipped, and any fields after the third are
                // ignored.
                var vs = v.Split(new string[] { ",", "，", "\t" }, StringSplitOptions.RemoveEmptyEntries);
                if (vs.Length >= 3)
                {
                    // The factor passes through ToDBC first, so full-width digits become ASCII
                    // before ToFloat converts the text.
                    _unitItems.Add(new UnitItem { Dw1 = vs[0], Dw2 = vs[1], Value = vs[2].ToDBC().ToFloat() });
                }
            }

            _loaded = true;
        }

        /// <summary>
        /// Returns 0 when no conversion is found, so callers cannot tell that case apart from a
        /// stored factor of 0. The out overload reports success separately.
        /// </summary>
        public static double GetValue(string dw1, string dw2)
        {
            double val;
            if (!GetValue(dw1, dw2, out val))
            {
                return 0;
            }
            return val;
        }
        public static bool GetValue(string dw1, string dw2, out double value)
        {
            if (!_loaded)
            {
                LoadData();
            }
            value = 0;
            var units1 = ParsDw(dw1, out int xs1);
            var units2 = ParsDw(dw2, out int xs2);

            // When a pair appears more than once, the first row in file order wins. Example with a
            // row "t,kg,1000": GetValue("t^2","kg") parses xs1 = 2 and xs2 = 0, so the result is
            // 1000 * 10^2 = 100000.
            var l1 = _unitItems.FirstOrDefault(x => x.Dw1 == units1 && x.Dw2 == units2);

            if (!(l1 is null))
            {
                value = l1.Value * System.Math.Pow(10, xs1 - xs2);
                return true;
            }
            else
            {
                // Falls back to the reverse row and inverts it, so with the same row
                // GetValue("kg","t") gives 1 / 1000 = 0.001. A zero factor is skipped so that no
                // division by zero happens.
                var l3 = _unitItems.FirstOrDefault(x => x.Dw1 == units2 && x.Dw2 == units1);
                if (!(l3 is null) && l3.Value != 0)
                {
                    value = 1 / l3.Value * System.Math.Pow(10, xs1 - xs2);
                    return true;
                }
                // FirstOrDefault on a dictionary returns a default pair with Value 0 for a missing
                // key. Such a unit fails the positive check below, and the method returns false
                // with value 0.
                var l2 = Dwxs.FirstOrDefault(x => x.Key == units1);
                var l22 = Dwxs.FirstOrDefault(x => x.Key == units2);
                if (l2.Value > 0 && l22.Value > 0)
                {
                    value = l2.Value / l22.Value * System.Math.Pow(10, xs1 - xs2);
                    return true;
                }
            }
            return false;
        }

        static string ParsDw(string dw, out int xs)
        {
            // The lazy first group takes everything before an optional trailing ^exponent, e.g.
            // "m^3" gives group 1 "m" and group 3 "3". A null dw makes Regex.Match throw
            // ArgumentNullException.
            var m = Regex.Match(dw, @"(.*?)(\^([+\-0-9]+))?$", RegexOptions.Compiled);
            xs = 0;
            string units = dw;
            if (m.Success)
            {
                // Only a trailing run of "/10" is removed from the name used for the table lookup,
                // so "kg/10" looks up "kg". A "10" anywhere else stays in the name.
                units = Regex.Replace(m.Groups[1].Value, @"(/10)*$", "", RegexOptions.Compiled);
                int xxs = 0;
                if (m.Groups[3].Value.IsNotNullOrEmpty())
                {
                    // The exponent may carry a sign, as in "m^-2"; ToInt converts its text.
                    xxs = m.Groups[3].Value.ToInt();
                }
                int xs2 = 0;
                // Each "10" not preceded by "/" adds 10 and each "/10" subtracts 10.
                var m2 = Regex.Matches(m.Groups[1].Value, @"(?<!/)10", RegexOptions.Compiled);
                if (m2.Count > 0)
                {
                    xs2 = m2.Count * 10;
                }
                var m3 = Regex.Matches(m.Groups[1].Value, @"/10", RegexOptions.Compiled);
                if (m3.Count > 0)
                {
                    xs2 -= m3.Count * 10;
                }
                
                xs = xxs + xs2;
            }
            return units;
        }
    }
}

/*
 * Holds one price rule read from an XML element: a code Bm, an optional unit Dw, an adjustment
 * Value and a price window from Min to Max. An item matches when its trimmed code falls inside one
 * of the integer ranges parsed from the Bh attribute, or equals Bm when Bh gives no ranges. If Dw
 * is set, the item's unit must also equal it.
 */
using RaldaZa.QD2013.Model;
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace RaldaZa.QD2013.QDBusiness.CheckElementBusiness
{
    public class ClitemConfig
    {
        private List<Range> _bhRanges { get; set; }

        public ClitemConfig(XElement x)
        {
            _bhRanges = new List<Range>();
            Bm = ((string)x.Attribute("Bm") ?? "").Trim();
            Dw = ((string)x.Attribute("Dw") ?? "").Trim();
            CheckModel = (string)x.Attribute("CheckModel") ?? "";
            Value = (double?)x.Attribute("Value") ?? 0;
            // A missing Max or Min leaves that side of the window open, so ErrorInfo then prints
            // double.MaxValue or double.MinValue.
            Max = (double?)x.Attribute("Max") ?? double.MaxValue;
            Min = (double?)x.Attribute("Min") ?? double.MinValue;
            ParseRange((string)x.Attribute("Bh") ?? "");
        }

        private void ParseRange(string bh)
        {
            _bhRanges.Clear();
            if (string.IsNullOrEmpty(bh))
            {
                return;
            }
            // Parts are split on ASCII and full-width commas and semicolons, and each part is
            // either "start-end" or a single number. For example, "100-105；200" gives the ranges
            // 100..105 and 200..200. A part whose start is not an integer is skipped, and a
            // missing or non-integer end makes a one-number range.
            foreach (var part in bh.Split(new[] { ',', '，', ';', '；' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var bounds = part.Split('-');
                int start;
                int end;
                if (!int.TryParse(bounds[0].Trim(), out start))
                {
                    continue;
                }
                if (bounds.Length < 2 || !int.TryParse(bounds[1].Trim(), out end))
                {
                    end = start;
                }
                _bhRanges.Add(new Range { Start = start, End = end });
            }
        }

        public bool IsInRang(HLItem hl)
        {
            var bm = (hl.Bm ?? "").Trim();
            // With no ranges, the rule falls back to a case-insensitive comparison of the trimmed
            // codes. With ranges, a code that is not an integer never matches.
            if (_bhRanges.Count == 0)
            {
                return string.Equals(Bm, bm, StringComparison.OrdinalIgnoreCase);
            }
            int number;
            if (!int.TryParse(bm, out number))
            {
                return false;
            }
            foreach (var range in _bhRanges)
            {
                if (range.InRange(number))
                {
                    return true;
                }
            }
            return false;
        }

        public string ErrorInfo
        {
            get
            {
                return string.Format("{0}的单价应在{1}～{2}之间", Bm, Min, Max);
            }
        }

        public bool IsMatch(HLItem hl)
        {
            if (!IsInRang(hl))
            {
                return false;
            }
            // An empty Dw accepts any unit.
            if (!string.IsNullOrEmpty(Dw)
                && !string.Equals(Dw, (hl.DW ?? "").Trim(), StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }
            return true;
        }

        public string Bm { get; set; }

        public double Value { get; set; }

        public string CheckModel { get; set; }

        public double Max { get; set; }

        public double Min { get; set; }

        public string Dw { get; set; }

        /// <summary>
        /// 检测后的单价（材料检测窗体中的“单价”，按当前区域格式的文字）
        /// </summary>
        public string CheckedPrice { get; set; }

        /// <summary>
        /// 检测后的价格来源
        /// </summary>
        public int CheckedType { get; set; }

        private class Range
        {
            public int Start { get; set; }

            public int End { get; set; }

            public bool InRange(int number)
            {
                return number >= Start && number <= End;
            }
        }
    }
}

/*
 * Finds the fee category for a quota item. Rules keyed by specialty are read on the first lookup.
 * The result comes from the first rule that meets three tests: its include ranges cover the item
 * number, its exclude ranges do not, and its engineering category accepts the given one. Dispose
 * drops the cached rules, so a later lookup reads them again.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QD2013.Model.工具类
{
    // 操作qflbgz.conf的类
    public class QfLbHelper : IDisposable
    {
        private Document _document;

        public QfLbHelper(Document document)
        {
            this._document = document;
        }

        /// <summary>
        /// Forgets the rules read so far and the document; a later lookup reads the rules again.
        /// </summary>
        public void Dispose()
        {
            this._allQfLbRules = null;
            this._document = null;
        }

        private Dictionary<string, List<QfLbRule>> _allQfLbRules;
        private Dictionary<string, List<QfLbRule>> AllQfLbRules
        {
            get
            {
                if (_allQfLbRules == null)
                {
                    // Loaded on first access and again after Dispose; each instance keeps its own
                    // cache.
                    _allQfLbRules = TxwLbUtil.GetAllQflbGzs();
                }
                return _allQfLbRules;
            }
        }
        /// <summary>
        /// 根据项目的专业、子项编码、工程类别，获取子项的取费类别
        /// </summary>
        /// <param name="gcLb">工程类别codes，由工程类别规则而来，可为空字符串</param>
        public string GetXmQfLb(XmItem deXm, string gcLb = "")
        {
            // Throws KeyNotFoundException when no rules exist for the item's zylb; rule order
            // decides the result, and "" means none matched.
            var rules = AllQfLbRules[deXm.zylb];
            foreach (var rule in rules)
            {
                if (rule.IsMatch(deXm.xmbh, gcLb))
                {
                    return rule.Lb;
                }
            }
            return "";
        }
    }
    // qflbgz.conf定义line的Model 
    class QfLbRule
    {
        public QfLbRule()
        {
            _IncludeRanges = new List<QfRange>();
            _ExcludeRanges = new List<QfRange>();
        }

        private bool _Parsed { get; set; }
        private List<QfRange> _IncludeRanges { get; set; }
        private List<QfRange> _ExcludeRanges { get; set; }

        private void ParseRanges()
        {
            if (!_Parsed)
            {
                // Both strings must be set before the first IsMatch because each is split; parsing
                // happens once and later edits are ignored.
                var includeRanges = this.Ranges;
                var excludeRanges = this.ExcludeRanges;
                ParseRanges(includeRanges, _IncludeRanges);
                ParseRanges(excludeRanges, _ExcludeRanges);
                _Parsed = true;
            }
        }

        /// <summary>
        /// Pieces are separated by ';'. An empty string or a trailing ';' gives an empty piece,
        /// which QfRange treats as match-all; empty pieces in ExcludeRanges are skipped.
        /// </summary>
        private void ParseRanges(string ranges, List<QfRange> rangeList)
        {
            rangeList.Clear();
            var ifArr = ranges.Split(';');
            foreach (var r in ifArr)
            {
                // An empty include piece is match-all, but an empty exclude piece would exclude
                // everything, so only exclude pieces are dropped; ExcludeRanges "" therefore
                // excludes nothing.
                if (r.Length == 0 && rangeList == _ExcludeRanges)
                {
                    continue;
                }
                var qfRange = new QfRange(r);
                rangeList.Add(qfRange);
            }
        }

        public string Ranges { get; set; }
        /// <summary>
        /// 取费类别
        /// </summary>
        public string Lb { get; set; }
        public string ExcludeRanges { get; set; }
        /// <summary>
        /// 工程类别
        /// </summary>
        public string GcLb { get; set; }

        /// <summary>
        /// 匹配编号、工程类别
        /// </summary>
        public bool IsMatch(string bh, string gcLb = "")
        {
            ParseRanges();
            var zyDefined = IsMatchZy(gcLb);
            // Example: Ranges "1-3" with ExcludeRanges "2" rejects "2", which is included and then
            // excluded, but accepts "3".
            var bhDefined = IsMatchBh(bh, _IncludeRanges) && !IsMatchBh(bh, _ExcludeRanges);//先正向，再反向
            return zyDefined && bhDefined;
        }

        private bool IsMatchZy(string gcLb)
        {
            if(!string.IsNullOrWhiteSpace(GcLb))
            {
                // Substring test: rule GcLb "12" accepts "1", "2" and "12", and an empty argument
                // is found at index 0, so it always passes.
                return GcLb.IndexOf(gcLb) >= 0;
            }
            return true;
        }

        /// <summary>
        /// 编号是否在rangList中定义
        /// </summary>
        private bool IsMatchBh(string bh, List<QfRange> rangeList)
        {
            return rangeList.Any(qfRange => qfRange.InRange(bh));
        }
    }
    // definition of a range
    class QfRange
    {
        private bool MatchAll { get; set; }
        public string BeginBh { get; set; }
        public string EndBh { get; set; }
        public QfRange(string r)
        {
            // Same parsing as TzRange: empty or "*" matches all, an open end like "3-" gets "99",
            // and only the first two '-' pieces count.
            MatchAll = string.IsNullOrEmpty(r) || r == "*";
            if (r.Contains("-"))
            {
                var rArr = r.Split('-');
                BeginBh = rArr[0];
                if (r.EndsWith("-"))
                {
                    EndBh = "99";
                }
                else
                {
                    EndBh = rArr[1];
                }
            }
            else
            {
                BeginBh = r;
                EndBh = r;
            }
        }
        public bool InRange(string bh)
        {
            // Culture-based text comparison, not numeric; numbers extending the end bound with "-"
            // also count as inside.
            return MatchAll || (string.Compare(BeginBh, bh) <= 0 && (string.Compare(EndBh, bh) >= 0 || bh.StartsWith(EndBh + "-", StringComparison.Ordinal)));
        }
    }
}

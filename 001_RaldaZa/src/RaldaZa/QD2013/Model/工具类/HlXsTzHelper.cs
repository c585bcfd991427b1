/*
 * Looks up the adjustment expression for a material used under a quota item. Rules are loaded into
 * a per-instance dictionary keyed by specialty. A lookup strips letters from the quota number and
 * walks that specialty's rules in order. Each rule whose number ranges cover the number is asked
 * for an expression matching the material number and category. Rules and expressions parse their
 * ';'-separated range text on first match and keep the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QD2013.Model.工具类
{
    // 实现hlxstzgz.conf规则的操作类
    public class HlXsTzHelper
    {
        private readonly Dictionary<string, List<HlXsTzRule>> _allHlXsTzRules = new Dictionary<string, List<HlXsTzRule>>();//规则来源于conf文件
        private static HlXsTzHelper _helper;

        public HlXsTzHelper()
        {
            Load(null);
        }
        public HlXsTzHelper(string path)
        {
            Load(path);
        }

        /// <summary>
        /// Creates the shared instance from the default source on the first call and returns it
        /// afterwards; instances built with a path are separate.
        /// </summary>
        public static HlXsTzHelper GetInstance()
        {
            if(_helper == null)
            {
                _helper = new HlXsTzHelper();
            }
            return _helper;
        }

        /// <summary>
        /// 获取材料的调整计算式
        /// </summary>
        /// <param name="clbh">材料编号</param>
        /// <param name="cllb">材料类别</param>
        /// <param name="specialtyName">专业</param>
        /// <param name="debh">定额编号</param>
        /// <returns>调整计算式，如果没有找到，则为空</returns>
        public string GetHlTzJss(string clbh, string cllb, string specialtyName, string debh)
        {
            // Removes every K, R, S and J anywhere in the quota number before range matching, e.g.
            // "K1-2" becomes "1-2"; other letters stay.
            var sbh = debh.Replace("K", "").Replace("R", "").Replace("S", "").Replace("J", "");

            // The Dictionary indexer throws KeyNotFoundException when no rules were loaded for
            // this specialty.
            var rules = _allHlXsTzRules[specialtyName];
            foreach (var rule in rules)
            {
                if (rule.IsMatch(sbh))
                {
                    var hlTzjss = rule.GetTzJss(clbh, cllb);
                    // A rule covering the number but lacking an expression for this material gives
                    // null, so the search moves on to later rules instead of stopping.
                    if(hlTzjss != null)
                    {
                        return hlTzjss;
                    }
                }
            }
            return "";
        }

        private void Load(string confPath)
        {
            var rules = TxwLbUtil.GetAllHlXsTzRules(confPath);
            foreach (var pair in rules)
            {
                // Assigning by key replaces any list already stored for the same specialty.
                _allHlXsTzRules[pair.Key] = pair.Value;
            }
        }
    }

    // entity of line in hlxstzgz.conf
    class HlXsTzRule
    {
        public HlXsTzRule()
        {
            _IncludeRanges = new List<TzRange>();
            TzExpList = new List<TzExp>();
        }

        /// <summary>
        /// Set after the first parse; later changes to bhfws are not reparsed.
        /// </summary>
        private bool _Parsed { get; set; }
        private List<TzRange> _IncludeRanges { get; set; }
        public List<TzExp> TzExpList { get; set; }

        private void ParseRanges()
        {
            if (!_Parsed)
            {
                var includeRanges = this.bhfws;
                ParseRanges(includeRanges, _IncludeRanges);
                _Parsed = true;
            }
        }

        private void ParseRanges(string ranges, List<TzRange> rangeList)
        {
            rangeList.Clear();
            // bhfws must be set before the first IsMatch because it is split here; an empty or
            // ';'-ended string yields empty pieces, which TzRange treats as match-all.
            var ifArr = ranges.Split(';');
            foreach (var r in ifArr)
            {
                var qfRange = new TzRange(r);
                rangeList.Add(qfRange);
            }
        }

        public string bhfws { get; set; }

        /// <summary>
        /// 匹配专业编号
        /// </summary>
        public bool IsMatch(string bh)
        {
            ParseRanges();
            return IsMatchBh(bh, _IncludeRanges);
        }

        /// <summary>
        /// 编号是否在rangList中定义
        /// </summary>
        private bool IsMatchBh(string bh, List<TzRange> rangeList)
        {
            return rangeList.Any(tzRange => tzRange.InRange(bh));
        }
        /// <summary>
        /// 获取调整计算式
        /// </summary>
        /// <param name="bh">材料编号</param>
        /// <param name="lb">定义的类别</param>
        /// <returns>调整计算式，如果不存在，则为空</returns>
        public string GetTzJss(string bh, string lb)
        {
            // Find returns the first expression in list order whose material ranges and category
            // both match, or null.
            var tzExp = TzExpList.Find(x => x.IsMatch(bh, lb));
            if(tzExp == null)
            {
                return null;
            }
            return tzExp.Tzjss;
        }
    }
    class TzExp
    {        
        public TzExp(string abh, string atzjss, string aclbhfw, string acllb)
        {
            _IncludeRanges = new List<TzRange>();
            Clbh = abh;
            Tzjss = atzjss;
            clbhfws = aclbhfw;
            cllb = acllb;
        }

        private bool _Parsed { get; set; }
        private List<TzRange> _IncludeRanges { get; set; }

        private void ParseRanges()
        {
            if (!_Parsed)
            {
                var includeRanges = this.clbhfws;
                ParseRanges(includeRanges, _IncludeRanges);
                _Parsed = true;
            }
        }

        private void ParseRanges(string ranges, List<TzRange> rangeList) 
        {
            rangeList.Clear();
            var ifArr = ranges.Split(';');
            foreach (var r in ifArr)
            {
                var qfRange = new TzRange(r);
                rangeList.Add(qfRange);
            }
        }

        /// <summary>
        /// Not used by matching, which relies on clbhfws and cllb only.
        /// </summary>
        public string Clbh { get; set; }
        public string cllb { get; set; }
        public string clbhfws { get; set; }

        /// <summary>
        /// 匹配材料编号、类别
        /// </summary>
        public bool IsMatch(string bh, string lb)
        {
            ParseRanges();
            var bhDefined = IsMatchBh(bh, _IncludeRanges);
            var lbDefined = IsMatchLb(lb);
            return bhDefined && lbDefined;
        }

        /// <summary>
        /// 编号是否在rangList中定义
        /// </summary>
        private bool IsMatchBh(string bh, List<TzRange> rangeList)
        {
            return rangeList.Any(tzRange => tzRange.InRange(bh));
        }
        private bool IsMatchLb(string lb)
        {
            return cllb == lb;
        }

        public string Tzjss { get; set; }
    }

    // 定义bhfws的项目范围
    // 使用“*”表示完全匹配，即所有编号
    // 使用“1-”，表示从1开始等
    class TzRange
    {
        private bool MatchAll { get; set; }
        public string BeginBh { get; set; }
        public string EndBh { get; set; }
        public TzRange(string r)
        {
            // Empty or "*" text matches every number, whatever bounds are set below.
            MatchAll = string.IsNullOrEmpty(r) || r == "*";
            if (r.Contains("-"))
            {
                // Only the first two pieces count, so "01-02-03" gives begin "01" and end "02"; an
                // open end such as "3-" gets "99".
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
            // Bounds are compared as text using the current culture, not as numbers, so "10" falls
            // before "9"; a number that starts with the end bound plus "-", such as "05-2" under
            // end "05", is also accepted.
            return MatchAll || (string.Compare(BeginBh, bh) <= 0 && (string.Compare(EndBh, bh) >= 0 || bh.StartsWith(EndBh + "-", StringComparison.Ordinal)));
        }
    }
}

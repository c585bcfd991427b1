/*
 * Represents one rate rule. Its ';'-separated number ranges become Range objects on the first
 * match and are reused afterwards. A number matches when any of them reports it in range.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QD2013.Model.工具类
{
    /// <summary>
    /// 一条规则，转换自类别文件中的一行
    /// </summary>
    public class ZzSlRule
    {
        public ZzSlRule()
        {
            _IncludeRanges = new List<Range>();
        }

        /// <summary>
        /// Set once parsed; later changes to bhfws are not applied.
        /// </summary>
        private bool _Parsed { get; set; }
        private List<Range> _IncludeRanges { get; set; }

        private void ParseRanges()
        {
            if (!_Parsed)
            {
                var includeRanges = this.bhfws;
                ParseRanges(includeRanges, _IncludeRanges);
                _Parsed = true;
            }
        }

        private void ParseRanges(string ranges, List<Range> rangeList)
        {
            rangeList.Clear();
            // bhfws must be set before the first IsMatch because it is split here; each piece,
            // empty ones included, becomes a Range.
            var ifArr = ranges.Split(';');
            foreach (var r in ifArr)
            {
                var range = new Range(r);
                rangeList.Add(range);
            }
        }

        public string bhfws { get; set; }
        /// <summary>
        /// 增值税率
        /// </summary>
        public double zzsl { get; set; }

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
        private bool IsMatchBh(string bh, List<Range> rangeList)
        {
            return rangeList.Any(Range => Range.InRange(bh));
        }
    }
}

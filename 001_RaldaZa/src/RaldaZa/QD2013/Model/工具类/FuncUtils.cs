/*
 * Decides whether a code lies inside the range given by a start code and an end code.
 */
using System;

namespace RaldaZa.QD2013.Model.工具类
{
    /// <summary>
    /// 编号范围判断
    /// </summary>
    public static class FuncUtils
    {
        /// <summary>
        /// 编号是否落在 beginBh 到 endBh 之间（含两端）。编号由字母前缀和数字组成，如 X3；
        /// 结束编号省略前缀时（X3-5）沿用起始编号的前缀。前缀不同的编号不在范围内。
        /// 数字部分按数值比较，X10 在 X3-X12 之内；无法按数字比较时按字符串比较。
        /// </summary>
        public static bool BhInRange(string beginBh, string endBh, string bh)
        {
            if (string.IsNullOrEmpty(beginBh) || string.IsNullOrEmpty(bh))
                return false;
            // A missing end code makes the range a single code.
            if (string.IsNullOrEmpty(endBh))
                endBh = beginBh;

            string beginPrefix = GetPrefix(beginBh);
            string endPrefix = GetPrefix(endBh);
            if (endPrefix.Length == 0)
            {
                endPrefix = beginPrefix;
                // For example, begin X3 with end 5 makes the end X5, with prefix X.
                endBh = beginPrefix + endBh;
            }
            // Only the tested code is trimmed and upper-cased before its prefix is taken; the
            // begin and end codes are used as given.
            string prefix = GetPrefix(bh.Trim().ToUpper());
            if (prefix != beginPrefix || prefix != endPrefix)
                return false;

            decimal begin, end, value;
            // For example, X10 against X3 to X12 compares 3 ≤ 10 ≤ 12 and gives true, where string
            // order would put X10 before X3.
            if (decimal.TryParse(beginBh.Substring(beginPrefix.Length), out begin)
                && decimal.TryParse(endBh.Substring(endPrefix.Length), out end)
                && decimal.TryParse(bh.Trim().Substring(prefix.Length), out value))
            {
                return value >= begin && value <= end;
            }
            // Ordinal string order is used whenever any numeric part does not parse, as with X3A.
            string code = bh.Trim().ToUpper();
            return string.CompareOrdinal(code, beginBh) >= 0 && string.CompareOrdinal(code, endBh) <= 0;
        }

        private static string GetPrefix(string bh)
        {
            // The prefix is everything before the first digit: a code with no digit is all prefix,
            // and one starting with a digit has an empty prefix.
            int i = 0;
            while (i < bh.Length && !char.IsDigit(bh[i]))
                i++;
            return bh.Substring(0, i);
        }
    }
}

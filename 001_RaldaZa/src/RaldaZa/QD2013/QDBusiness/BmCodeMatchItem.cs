/*
 * Offers three tests of whether a code string matches: an inclusive string range, a regular
 * expression, or a wildcard pattern turned into a regular expression.
 */
using RaldaZa.Framework.Core;
using System;
using System.Text.RegularExpressions;

namespace RaldaZa.QD2013.QDBusiness
{
    public abstract class BmCodeMatchBaseItem
    {
        public abstract bool IsMatch(string str);
    }
    /// <summary>
    /// 添加区域项目
    /// </summary>
    public class BmCodeMatchRangeItem : BmCodeMatchBaseItem
    {
        /// <summary>
        /// 区域开始
        /// </summary>
        private readonly string _start;
        /// <summary>
        /// 区域结束
        /// </summary>
        private readonly string _end;
        public override bool IsMatch(string str)
        {
            // Both ends are inclusive, and CompareTo is culture-sensitive and works character by
            // character, not numerically. With range "A100" to "A199", "A150" matches and so does
            // "A1000", since "A1000" sorts between them. A null str throws NullReferenceException.
            var b = str.CompareTo(_start) >= 0 && str.CompareTo(_end) <= 0;
            return b;
        }
    }
    /// <summary>
    /// 添加Regex表达式项目
    /// </summary>
    public class BmCodeMatchRegxItem : BmCodeMatchBaseItem
    {
        private string _pattern;
        public override bool IsMatch(string str)
        {
            // A null input or pattern makes Regex.IsMatch throw ArgumentNullException. The match
            // is unanchored unless the pattern itself uses ^ or $.
            var b = Regex.IsMatch(str, _pattern);
            return b;
        }
    }
    /// <summary>
    /// 添加通配符支持
    /// </summary>
    public class BmCodeMatchWildcardsItem : BmCodeMatchBaseItem
    {
        private string _pattern;
        public override bool IsMatch(string str)
        {
            // "?" becomes exactly one digit or lowercase letter and "*" becomes a lazy run of any
            // characters. The result is unanchored and case-sensitive, so "A?1" becomes
            // "A[0-9a-z]{1}1", which matches "XAb1Y" but not "AB1".
            string temp = _pattern.Replace("?", "[0-9a-z]{1}").Replace("*", ".*?");
            return Regex.IsMatch(str, temp);
        }
    }
}

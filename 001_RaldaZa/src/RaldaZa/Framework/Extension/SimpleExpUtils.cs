/*
 * Finds and replaces variable references inside a string, using a regular expression that
 * SimpleExpOption assembles from four switches. GetVarsEx lists the names it matches, and
 * ReplaceVarEx asks a GetVarValueFunction callback for the text of each one. Both skip the
 * reserved names in _keySet, which the static constructor fills. With the default options a
 * reference is written ${name}, where name is made of letters, digits and dots.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Collections;
using System.Runtime.CompilerServices;

namespace RaldaZa.Framework.Extension
{
    /// <summary>
    /// 简单表达式工具
    /// </summary>
    public static class SimpleExpUtils
    {
        /// <summary>
        /// 表达式替换
        /// </summary>
        /// <returns></returns>
        public delegate bool GetVarValueFunction(string varName, ref string value);

        /// <summary>
        /// 表达器
        /// </summary>
        public class SimpleExpOption
        {
            //仿照别人的实现方法
            internal string GetPattern()
            {
                // With the default switches the pattern is \$ then { then the key group then \},
                // so "a ${x.y} b" matches "${x.y}" with key "x.y". VarHasNoToken adds lookarounds
                // that reject a key preceded by $ or { or followed by $, { or }. AllKeyWord false
                // requires the literal prefix v8s_ before the key, and that prefix stays outside
                // the key group.
                return (@"" +
                        (VarHasNoToken ? @"(?<=^|[^\$\{])" : "") +
                        (VarHasToken1 ? @"\$" : "") + (VarHasToken2 ? "{" : "") +
                        (AllKeyWord ? @"(?<key>[a-zA-Z0-9.]+)" : @"v8s_(?<key>[a-zA-Z0-9.]+)") + (VarHasToken2 ? @"(?:\})" : @"") +
                        (VarHasNoToken ? @"(?=$|[^\$\{\}])" : "")
                        );
            }
            public bool VarHasNoToken { get; set; }
            public bool VarHasToken1 { get; set; }
            public bool VarHasToken2 { get; set; }
            public bool AllKeyWord { get; set; }
        }

        /// <summary>
        /// Reserved names are compared case-sensitively by the default string comparer, so "Order"
        /// and "order" are listed separately and "ORDER" is not reserved.
        /// </summary>
        static HashSet<string> _keySet;

        /// <summary>
        /// 得到变量列表
        /// </summary>
        /// <param name="str"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IEnumerable<string> GetVarsEx(this string str)
        {
            return str.GetVarsEx(new SimpleExpUtils.SimpleExpOption() { VarHasNoToken = false, VarHasToken1 = true, VarHasToken2 = true, AllKeyWord = true });
        }
        /// <summary>
        /// 得到变量列表
        /// </summary>
        /// <param name="str"></param>
        /// <param name="option"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IEnumerable<string> GetVarsEx(this string str, SimpleExpUtils.SimpleExpOption option)
        {
            // Being an iterator, the method runs nothing until the result is enumerated, and each
            // new enumeration builds the regex and scans the string again.
            Regex r = new Regex(option.GetPattern(),RegexOptions.Singleline);
            var lst = r.Matches(str);

            List<string> vrList = new List<string>();
            foreach (var item in lst)
            {
                var key = (item as Match).Groups["key"].ToString();
                // Every match that is not reserved is kept, repeats included: "${a}+${a}" yields
                // "a" twice.
                if (!_keySet.Contains(key))
                {
                    vrList.Add(key);
                }
            }
            foreach (var item in vrList)
            {
                yield return item;
            }

        }

        /// <summary>
        /// 表达式替换
        /// </summary>
        /// <param name="str"></param>
        /// <param name="getValueFunc"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ReplaceVarEx(this string str, SimpleExpUtils.GetVarValueFunction getValueFunc)
        {
            return ReplaceVarEx(str, getValueFunc, new SimpleExpUtils.SimpleExpOption() { VarHasNoToken = false, VarHasToken1 = true, VarHasToken2 = true, AllKeyWord = true });
        }

        /// <summary>
        /// 表达式替换
        /// </summary>
        /// <param name="str"></param>
        /// <param name="getValueFunc"></param>
        /// <param name="option"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ReplaceVarEx(this string str, SimpleExpUtils.GetVarValueFunction getValueFunc, SimpleExpUtils.SimpleExpOption option)
        {
            Regex r = new Regex(option.GetPattern(), RegexOptions.Singleline);

            return r.Replace(str, x => {
                var key = x.Groups["key"].ToString();
                if (_keySet.Contains(key))
                {
                    // A reserved key keeps its original text, braces and all.
                    return x.ToString();
                }
                else
                {
                    string value = null;
                    if (option.VarHasToken2)
                    {
                        // With VarHasToken2 the callback gets the match text stripped of every $,
                        // { and }, which can differ from the key. With AllKeyWord false,
                        // "${v8s_x}" passes "v8s_x" while the key group holds "x".
                        var r2 = new Regex("[\\$\\{\\}]", RegexOptions.Singleline);
                        var v2 = r2.Replace(x.ToString(), "");
                        // If the callback returns false, the match is kept as written when
                        // VarHasNoToken is set and removed otherwise; with the default options an
                        // unknown ${name} disappears.
                        if (getValueFunc(v2, ref value)) return value; else return (option.VarHasNoToken) ? x.ToString() : "";
                    }
                    else
                    {
                        if (getValueFunc(key, ref value)) return value; else return (option.VarHasNoToken) ? x.ToString() : "";
                    }
                }
            }).ToString();
        }

        static SimpleExpUtils()
        {
            // Fills the reserved-name set once, before either method can run.
            _keySet = new HashSet<string>();

            _keySet.Add("Order");
            _keySet.Add("order");
            _keySet.Add("index");
            _keySet.Add("orderdate");
            _keySet.Add("date");
            _keySet.Add("datetime");
            _keySet.Add("year");

        }
    }
}

/*
 * Fills a text template by replacing every run of characters matched by _regex with a looked-up
 * value. Lookups go first to an optional caller function and then to the element. The element is
 * read either live through MemberDataForName or from a dictionary deserialized once in the
 * constructor, when the element's cache flag is 1. Tokens starting with @ are switches that render
 * as 1 or 0; other tokens render their value, or 0 when not found.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Web;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.PrjCalc;

namespace RaldaZa.QD2013.QDBusiness.自动计算
{
    public class TempleteCalcHelper
    {
        private readonly Regex _regex;
        private readonly Element _element;
        private Dictionary<string, string> _dict;
        private bool buildCached;
        public delegate bool FundValueFunc(string key, ref string value);
        /// <summary>
        /// Removes every occurrence of each non-blank string from input, in argument order.
        /// </summary>
        private static string RemoveStrs(string input, params string[] strs)
        {
            foreach (var item in strs)
            {
                if (string.IsNullOrWhiteSpace(item))
                    continue;

                input = input.Replace(item, "");
            }
            return input;
        }

        /// <summary>
        /// Any matching run is treated as a key, including literal words and digits, so plain
        /// template text that finds no value becomes defValue or 0. A switch gives 1 only when it
        /// is found with the value 1 or True in any case; an unfound switch gives 0.
        /// </summary>
        private string ReplaceStringVar(string str, FundValueFunc findfunc, string defValue = null)
        {
            return _regex.Replace(str, m =>
            {
                //1.开关变量
                if (m.Value.StartsWith("@"))
                {
                    string swValue = null;
                    var val1 = findfunc != null ? findfunc(m.Value, ref swValue) : FindByName(m.Value, ref swValue);
                    if (val1)
                    {
                        if (swValue == "1" || string.Equals(swValue, "True", StringComparison.OrdinalIgnoreCase))
                            return "1";
                    }

                    return "0";
                }

                //2.具体变量
                string pvalue = null;
                var val2 = findfunc != null ? findfunc(m.Value, ref pvalue) : FindByName(m.Value, ref pvalue);
                if (val2)
                    return pvalue;

                return defValue ?? "0";
            });
        }

        public TempleteCalcHelper(Element element)
        {
            _element = element;
            BuildCache();
            _regex = new Regex(@"[\u4E00-\u9FA5A-Za-z0-9_@$\[\]（）\(\)\.]+");
        }

        /// <summary>
        /// When the flag is 1 but the data entry is absent, the dictionary stays empty and every
        /// cached lookup fails.
        /// </summary>
        private void BuildCache()
        {
            _dict = new Dictionary<string, string>();
            buildCached = _element.Eleminfo.GetValueOrDefault("_自动计算缓存") == "1";
            if (buildCached)
            {
                string data;
                if (_element.Eleminfo.TryGetValue("_自动计算缓存数据", out data))
                {
                    _dict.Clear();
                    _dict = XmlSerializationHelper.GetInstanceByXml<Dictionary<string, string>>(data);
                }
            }
        }

        /// <summary>
        /// In cached mode only the dictionary answers; otherwise a null from MemberDataForName
        /// counts as not found.
        /// </summary>
        private bool FindByName(string name, ref string value)
        {
            if (buildCached)
                return _dict.TryGetValue(name, out value);
            value = _element.MemberDataForName[name];
            return value != null;
        }

        /// <summary>
        /// The wrapper passed on is never null, so every lookup goes through it: the caller
        /// function first, then FindByName.
        /// </summary>
        public string ReplaceByTemplete(string templete, FundValueFunc fundValueFunc = null)
        {
            return ReplaceStringVar(templete, (string key, ref string value) =>
            {
                if (fundValueFunc != null && fundValueFunc(key, ref value))
                    return true;

                return FindByName(key, ref value);
            });
        }
    }
}

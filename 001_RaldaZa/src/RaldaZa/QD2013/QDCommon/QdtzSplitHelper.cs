/*
 * Reads split rules once, in the static constructor, from the XML file at
 * QdCommonConfig.QDTZ_SPLIT. If nothing is deserialized, it keeps an empty list. GetQdTzValue
 * applies only the enabled rules: those with a non-empty ReplaceValue rewrite the text, and those
 * with an empty ReplaceValue act as regex separators.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using QDCommon;
using System.Xml.Linq;

namespace RaldaZa.QD2013.QDCommon
{
    public static class QdtzSplitHelper
    {
        private static bool _load;
        private static List<QdtzSplitItem> _items;
        static QdtzSplitHelper()
        {
            if (!_load)
            {
                _load = true;
                Load();
            }
            if (_items == null)
            {
                _items = new List<QdtzSplitItem>();
            }
        }


        private static void Load()
        {
            XElement element = XElement.Load(QdCommonConfig.QDTZ_SPLIT);
            _items = SPObject<List<QdtzSplitItem>>.From(element);
        }


        /// <summary>
        /// Replacements run in order of descending ReplaceValue length. The separator MatchValues
        /// are joined with '|' into one regex, so they are read as patterns, not literal text. The
        /// original input is always added last. For example, with one separator rule ";" and no
        /// replacements, "a;b" gives ["a", "b", "a;b"].
        /// </summary>
        public static List<string> GetQdTzValue(string value)
        {
            List<string> values = new List<string>();
            string selectValue = value;
            var list = _items.Where(x => x.IsUse && x.ReplaceValue != "").OrderByDescending(x => x.ReplaceValue.Length).ToList();
            foreach (var item in list)
            {
                value = value.Replace(item.MatchValue, item.ReplaceValue);
            }

            var regexItems = _items.Where(x => x.IsUse && x.ReplaceValue == "").Select(x => x.MatchValue).ToList();
            values.AddRange(regexItems.Count == 0 ? new[] { value } : Regex.Split(value, string.Join("|", regexItems)));
            values.Add(selectValue);
            return values;
        }

    }

    class QdtzSplitItem
    {
        public string MatchValue { get; set; }

        public string ReplaceValue { get; set; }

        public bool IsUse { get; set; }
    }
}

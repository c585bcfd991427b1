/*
 * String helpers for matching configuration values. One checks whether a text is a "less than"
 * numeric comparison. One builds a Match-to-value map from a '+'-joined string, and one keeps
 * substituting such a map into a value. GetStandardDict produces a dictionary of the shape that
 * ReGetValue takes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace RaldaZa.QD2013.QDCommon
{
    public static class QdTzZyUtils
    {
        private static readonly Regex _compareDouble;
        /// <summary>
        /// Spaces are removed first, so "&lt; 3.5" becomes "&lt;3.5" and matches. A plain "3.5"
        /// without the leading '&lt;' does not match. The pattern also accepts several dots, as in
        /// "&lt;1.2.3".
        /// </summary>
        public static bool CompareDouble(string match)
        {
            match = match.Replace(" ", "");
            var result = _compareDouble.IsMatch(match);
            return result;
        }


        /// <summary>
        /// Applies each key-to-value replacement in dictionary order. Whenever a pass changes the
        /// value, the method calls itself again, so it finishes only after a full pass leaves the
        /// value unchanged. For example, with {"A":"1+B","B":"2"} enumerated A then B, "A" turns
        /// into "1+2".
        /// </summary>
        public static void ReGetValue(Dictionary<string, string> standardDict, ref string value)
        {
            bool isNext = true;
            while (isNext)
            {
                isNext = false;
                var nVal = value;
                foreach (var item in standardDict)
                {
                    value = value.Replace(item.Key, item.Value);
                }
                if (nVal != value)
                {
                    QdTzZyUtils.ReGetValue(standardDict, ref value);
                }

    
            }


        }


        /// <summary>
        /// Walks the items in order. Each item with a non-blank Match takes the next run of
        /// '+'-separated segments of tz, one segment for each '_'-separated part of its Name, and
        /// rejoins them with '+'. Items with a blank Match take no segments. With Names "a_b" and
        /// "c", Matches "X" and "Y", and tz "1+2+3", the result is X→"1+2" and Y→"3". A repeated
        /// Match makes Dictionary.Add throw.
        /// </summary>
        public static Dictionary<string, string> GetStandardDict(List<TzMatchItem> qdTzMatchItems, string tz)
        {
            if (qdTzMatchItems == null)
            {
                return new Dictionary<string, string>();
            }
            var all = tz.Split('+').ToArray();
            Dictionary<string, string> standardDict = new Dictionary<string, string>();
            int j = 0;
            foreach (var fu in qdTzMatchItems)
            {
                if (!String.IsNullOrWhiteSpace(fu.Match))
                {
                    int length = fu.Name.Split('_').Length;
                    string standValue = "";
                    for (int i = 0; i < length; i++)
                    {
                        standValue = standValue + all[j] + "+";
                        j++;
                    }
                    standValue = standValue.Remove(standValue.Length - 1);
                    standardDict.Add(fu.Match, standValue);
                }
            }

            return standardDict;
        }

        static QdTzZyUtils()
        {
            _compareDouble = new Regex(@"^<[+-]?([0-9]+\.?)*[0-9]+$");
        }
    }
}

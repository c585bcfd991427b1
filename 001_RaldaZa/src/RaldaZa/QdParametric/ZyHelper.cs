/*
 * Maps a code to a name by longest-prefix lookup in a table read from Config\ZY.txt. It also
 * splits a code into its two-character levels. GetZy loads the table into the static zybhdict on
 * its first call with a non-null code and reuses it after that; GetRangesByZy uses only its
 * argument.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace RaldaZa.QdParametric
{
    public class ZyHelper
    {
        #region 辅助函数

        /// <summary>
        /// Cache of table entries keyed by digit code, null until GetZy first needs it.
        /// </summary>
        private static Dictionary<String, String> zybhdict;
        /// <summary>
        /// Trace for "010203": the result maps "01" to "01", "02" to "0102" and "03" to "010203". A
        /// trailing odd character is ignored, a repeated pair keeps its last prefix, and an empty
        /// string gives an empty dictionary.
        /// </summary>
        public static Dictionary<String, String> GetRangesByZy(String range)
        {
            var dict = new Dictionary<String, String>();
            int i;
            for (i = 1; i < range.Length; i += 2)
            {
                dict[range.Substring(i - 1, 2)] = range.Substring(0, i + 1);
            }
            return dict;
        }

        public static String GetZy(String debh)
        {
            if (debh == null)
            {
                return "";
            }
            if (zybhdict == null)
            {
                // The relative path is resolved against the process's current directory, not the
                // assembly's folder.
                using (var reader = new StreamReader(@"Config\ZY.txt"))
                {
                    String a = reader.ReadToEnd();
                    // Each entry is a run of digits, then whitespace, then a name made of word
                    // characters and the listed punctuation.
                    var b = new Regex("([0-9]+)\\s+([\\w\\(\\)\\*\\/,%&<>\\-]+)").Matches(a);
                    zybhdict = new Dictionary<string, string>();
                    foreach (Match m in b)
                    {
                        if (m.Groups.Count == 3)
                        {
                            // Dictionary.Add throws ArgumentException if the file repeats a code.
                            zybhdict.Add(m.Groups[1].Value, m.Groups[2].Value);
                        }
                    }
                }
            }
            // Codes shorter than 8 characters are never looked up and return "".
            if (debh.Length >= 8)
            {
                // Tries the longest prefix first: 8, 6, 4 and then 2 characters. For example, for
                // "01020304xx" it checks "01020304", "010203", "0102" and "01" in that order.
                for (var i = 8; i > 1; i -= 2)
                {
                    if (zybhdict.ContainsKey(debh.Substring(0, i)))
                    {
                        return zybhdict[debh.Substring(0, i)];
                    }
                }
            }

            return "";
        }

        #endregion

    }
}

/*
 * Loads a two-way code table from a template file in the startup folder's Config\Template folder,
 * and translates codes in either direction. Codes with no entry come back unchanged. The
 * constructor fills both dictionaries once through LoadConfig. ToBm2 then reads the first
 * dictionary and ToBm1 the second, so lookups reflect only what the file held at construction. A
 * missing file, or a file with no collections element, leaves both dictionaries empty, and then
 * both lookups return their input unchanged.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace RaldaZa.QD2013.QDCommon
{
    public class ClBmCodeHelper
    {
        /// <summary>
        /// Keys are every IdentifyName of a state whose StateName equals the other state's code;
        /// each value is that state's first IdentifyName.
        /// </summary>
        private readonly Dictionary<string, string> _bhDictionary1;
        /// <summary>
        /// Keys are a state's first IdentifyName; each value is the code taken from the other state
        /// of the same pair.
        /// </summary>
        private readonly Dictionary<string, string> _bhDictionary2;

        public ClBmCodeHelper(string file)
        {
            _bhDictionary1 = new Dictionary<string, string>();
            _bhDictionary2 = new Dictionary<string, string>();
            LoadConfig(file);
        }

        /// <summary>
        /// Gives the mapped code when bm is a key of the first dictionary, otherwise bm itself; a
        /// null bm makes ContainsKey throw ArgumentNullException.
        /// </summary>
        public string ToBm2(string bm)
        {
            if (_bhDictionary1.ContainsKey(bm))
                return _bhDictionary1[bm];
            return bm;
        }

        /// <summary>
        /// Reverse lookup through the second dictionary; it falls back to bm and throws on null in
        /// the same way as ToBm2.
        /// </summary>
        public string ToBm1(string bm)
        {
            if (_bhDictionary2.ContainsKey(bm))
                return _bhDictionary2[bm];
            return bm;
        }

        private void LoadConfig(string file)
        {
            // The argument is a bare name, so "abc" resolves to
            // StartupPath\Config\Template\abc.tfcl.
            file = Application.StartupPath + "\\Config\\Template\\" + file + ".tfcl";
            if (!File.Exists(file))
                return;
            var config = new ConfigRw(file, true);
            var coll = config.GetCollectionsElement();
            if (coll == null) return;
            foreach (var element in coll.Elements())
            {
                var states = element.Elements("State").ToList();
                // Only child elements with exactly two State elements are read, one per side of
                // the pairing.
                if (states.Count != 2) continue;
                // bmStandard takes the first non-empty code seen across the pair. The state that
                // supplies it then matches bmStandard and is skipped by the check below, so only
                // the other state can add entries.
                var bmStandard = "";
                foreach (var state in states)
                {
                    var name = state.Attribute("StateName");
                    if (name == null) continue;
                    var bmName = name.Value;
                    var elements = state.Elements("IdentifyGroup").ToList();
                    if (!elements.Any()) continue;
                    // Collects IdentifyName values from every IdentifyGroup of this state in
                    // document order; the first one is the state's code.
                    var elementXmBhs = elements.Elements("IdentifyName").Select(x=>x.Value).ToList();
                    if (!elementXmBhs.Any()) continue;
                    var bmValue = elementXmBhs.First();
                    if (string.IsNullOrEmpty(bmStandard) && !string.IsNullOrEmpty(bmValue))
                        bmStandard = bmValue;

                    // Empty codes, the literal "00000" and the pair's own standard code add no
                    // entry.
                    if (string.IsNullOrEmpty(bmValue) || "00000" == bmValue || bmValue == bmStandard)
                        continue;
                    // StateName is compared with the code taken from the other state. On a match,
                    // every IdentifyName of this state maps to bmValue for ToBm2. Otherwise
                    // bmValue maps back to the code taken from the other state for ToBm1. For
                    // duplicates the first mapping wins.
                    if (bmName == bmStandard)
                    {
                        // For example, the first state has IdentifyName "100", and the second has
                        // StateName "100" and IdentifyNames "200" and "201". Then ToBm2("201") and
                        // ToBm2("200") both return "200".
                        foreach (var elementXmBh in elementXmBhs)
                        {
                            if (_bhDictionary1.ContainsKey(elementXmBh)) continue;
                            _bhDictionary1.Add(elementXmBh, bmValue);
                        }
                    }
                    else
                    {
                        // With the same states but a different StateName on the second,
                        // ToBm1("200") returns "100".
                        if (_bhDictionary2.ContainsKey(bmValue)) continue;
                        _bhDictionary2.Add(bmValue,bmStandard);
                    }
                }
            }
        }
    }
}

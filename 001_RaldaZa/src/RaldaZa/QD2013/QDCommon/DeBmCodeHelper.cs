/*
 * Loads an XML file whose root holds row elements, each carrying a new code, name and unit plus an
 * old name and unit, into a dictionary keyed by the new code. The constructor fills the dictionary
 * once, and GetDeInfo answers every lookup from it afterwards; a missing file leaves it empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace RaldaZa.QD2013.QDCommon
{
    public class DeBmCodeHelper
    {
        private readonly Dictionary<string, DeInfo> _bhDictionary;

        public DeBmCodeHelper(string file)
        {
            _bhDictionary = new Dictionary<string, DeInfo>();
            LoadConfig(file);
        }

        public DeInfo GetDeInfo(string bm)
        {
            // An unknown code gives null; the match is exact and case-sensitive, and a null bm
            // makes ContainsKey throw.
            return _bhDictionary.ContainsKey(bm) ? _bhDictionary[bm] : null;
        }

        private void LoadConfig(string file)
        {
            if (!System.IO.File.Exists(file))
            {
                return;
            }

            var x = XElement.Load(file);
            var rowsXml = x.Elements("row").ToArray();
            foreach (var rowXml in rowsXml)
            {
                // All five attributes are required; a missing one makes its Value read throw and
                // stops the load.
                var deInfo = new DeInfo(
                    rowXml.Attribute("new_bh").Value,
                    rowXml.Attribute("new_mc").Value,
                    rowXml.Attribute("new_dw").Value,
                    rowXml.Attribute("old_mc").Value,
                    rowXml.Attribute("old_dw").Value);

                // When rows share a new_bh, the first row read is kept and later ones are skipped.
                if (!_bhDictionary.ContainsKey(deInfo.newBh))
                {
                    _bhDictionary.Add(deInfo.newBh, deInfo);
                }
            }

        }
    }

    public class DeInfo
    {
        public DeInfo(string anewBh, string anewMc, string anewDw, string aoldMc, string aoldDw)
        {
            newBh = anewBh;
            newMc = anewMc;
            newDw = anewDw;

            oldMc = aoldMc;
            oldDw = aoldDw;
        }

        public string newBh { get; set; }
        public string newMc { get; set; }
        public string newDw { get; set; }

        public string oldMc { get; set; }
        public string oldDw { get; set; }


    }
}

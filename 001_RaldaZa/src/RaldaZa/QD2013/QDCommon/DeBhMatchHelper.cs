/*
 * Keeps an ordered list of rules read from XML, each pairing a code pattern with a specialty and a
 * ration, and answers lookups with the first rule whose pattern matches a given code. Load empties
 * the list before reading, so each call replaces what an earlier call loaded. The lookup methods
 * all go through GetMatched, which scans the rules in the order they were added.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace RaldaZa.QD2013.QDCommon
{
    public class DeBhMatchHelper : XmlConfigHelper<DeBmMatchItem>
    {

        public DeBhMatchHelper()
        {

        }

        public DeBhMatchHelper(string path)
        {
            Path = path;
        }

        /// <summary>
        /// Only the passed element itself is examined, not its children, so one call adds at most
        /// one item, and only when that element is named "debhMatch".
        /// </summary>
        public override void Load(XElement element)
        {
            Clear();
            if (element == null)
            {
                return;
            }

            var list = new List<XElement>
            {
                element,
            };

            foreach (var t in list)
            {
                var key = t.Name.LocalName;

                switch (key)
                {
                    case "debhMatch":
                        {
                            var item = new DeBmMatchItem()
                            {
                                Specialty = t.Element("Specialty").Value,
                                Pattern = t.Element("Pattern").Value,
                                Ration = t.Element("Ration").Value,
                            };
                            Add(item);
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// The first match wins: an earlier, broader pattern hides any later rule that would also
        /// match. An empty list or no match gives null, which the callers below turn into their
        /// default.
        /// </summary>
        public DeBmMatchItem GetMatched(string debh)
        {
            foreach (var item in this)
            {
                if (item.IsMatched(debh))
                {
                    return item;
                }
            }
            return null;
        }

        public string GetRationByBh(string debh, string defRation)
        {
            var item = GetMatched(debh);

            // A matched item whose Ration is null also falls back to defRation.
            return item?.Ration ?? defRation;
        }

        public string GetSpecialtyByBh(string debh, string defSpecialty)
        {
            var item = GetMatched(debh);

            return item?.Specialty ?? defSpecialty;
        }

        public string GetSpecialtyByBh(string debh)
        {
            var item = GetMatched(debh);

            return item?.Specialty ?? "";
        }
    }
}

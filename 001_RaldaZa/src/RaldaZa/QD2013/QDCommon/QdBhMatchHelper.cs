/*
 * Holds an ordered list of regex rules read from XML, each linking a code pattern to a ration
 * value and a specialty. Load turns every child element of the given element into one rule and
 * adds it through the base class. The lookup methods return the first rule, in load order, whose
 * pattern matches a code.
 */
using System;
using System.Linq;
using System.Xml.Linq;

namespace RaldaZa.QD2013.QDCommon
{
    public class QdBhMatchHelper : XmlConfigHelper<QdBmMatchItem>
    {
        public QdBhMatchHelper()
        { }

        public QdBhMatchHelper(string path)
            : base(path)
        {
        }

        public override void Load(XElement element)
        {
            element.Elements().IfNotListNullDo(x =>
            {
                x.ForEach(item =>
                {
                    var newItem = new QdBmMatchItem();
                    // The khxs, zy and pattern attributes are all required; a missing one throws
                    // on Value.
                    newItem.Ration = item.Attribute("khxs").Value;
                    newItem.Specialty = item.Attribute("zy").Value;
                    newItem.Pattern = item.Attribute("pattern").Value;
                    Add(newItem);
                });
            });
        }

        /// <summary>
        /// 匹配的 
        /// </summary>
        public QdBmMatchItem GetMatched(string debh)
        {
            // Order decides overlaps: with rules "^04" then "^0401", code "040101" gets the "^04"
            // rule.
            return Items.FirstOrDefault(p => p.IsMatched(debh));
        }

        public string GetRationByBh(string debh, string defRation)
        {
            // defRation is the fallback handed to IfNotNullReturn for when GetMatched returns
            // null.
            return GetMatched(debh).IfNotNullReturn(x => x.Ration, defRation);
        }

        public string GetSpecialtyByBh(string debh, string defSpecialty)
        {
            return GetMatched(debh).IfNotNullReturn(x => x.Specialty, defSpecialty);
        }
    }

    public class QdBmMatchItem
    {
        public string Specialty { get; set; }
        public string Pattern { get; set; }
        public string Ration { get; set; }

        public bool IsMatched(string qdbh)
        {
            // The pattern may match anywhere in the code unless it carries its own anchors; a null
            // code or pattern, or an invalid pattern, throws.
            return System.Text.RegularExpressions.Regex.IsMatch(qdbh, Pattern);
        }
    }
}

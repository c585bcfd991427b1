/*
 * Extends the XML-loaded KdHsItem list with two lazy filters: items whose MatchRationBh contains a
 * given ration code exactly, and items with a given name. Load defers to the base class.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using RaldaZa.QD2013.QDCommon;

namespace RaldaZa.QD2013.QDBusiness
{
    public class KdHsHelper : XmlConfigHelper<KdHsItem>
    {
        public override void Load(XElement element)
        {
            base.Load(element);
        }

        public IEnumerable<KdHsItem> GetMatchedItems(string rationBh, string specialtyName)
        {
            return Items.Where(hsItem => hsItem.MatchRationBh.Any(match => match == rationBh));
        }

        public IEnumerable<KdHsItem> GetItemsByName(string name)
        {
            return Items.Where(hsItem => hsItem.Name == name);
        }
    }
}

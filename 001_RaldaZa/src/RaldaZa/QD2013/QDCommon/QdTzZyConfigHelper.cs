using System.Collections.Generic;
using System.Xml.Linq;
using QDCommon;

namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// Loads the rules linking item features to norms: item code and name, feature groups, match
    /// patterns and candidate norms.
    /// </summary>
    public class QdTzZyHelper : XmlConfigHelper<QdTzZyItem>
    {
        public List<QdTzZyItem> QdTzZyItems { get; set; }

        public override void Load(XElement element)
        {
            base.Load(element);
           // QdTzZyItems is refilled from the same element after the base load has run.
           QdTzZyItems=SPObject<List<QdTzZyItem>>.From(element);
        }
    }

    public class QdTzZyItem
    {
        public string BH { get; set; }

        public string MC { get; set; }

        public List<ZjItem> ZjItems { get; set; }  
    }

    public class ZjItem
    {
        public string Name { get; set; }

        public string Value { get; set; }

        public List<TzMatchItem> TzMatchItems { get; set; }

        public List<DeItem> DeItems { get; set; }
    }


    public class TzMatchItem
    {
        /// <summary>
        /// The number of '_'-separated parts in Name sets how many '+'-separated feature values
        /// GetStandardDict gives this entry.
        /// </summary>
        public string Name { get; set; }

        public string Match { get; set; }
    }

    public class DeItem
    {
        public string BH { get; set; }

        public string Match { get; set; }

        public bool IsDefaultZc { get; set; }

        public List<ZcProp> ZcProps { get; set; }
    }

    public class ZcProp
    {
        public string Name { get; set; }

        public string Value { get; set; }
    }
}

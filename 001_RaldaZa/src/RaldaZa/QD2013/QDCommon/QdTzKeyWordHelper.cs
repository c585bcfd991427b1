/*
 * Loads keyword rules from every "槽" element in an XML file. It keeps them in Items in file order
 * and in a dictionary keyed by rule number, and marks the rule numbered "00000" as
 * MatchAllKeyWord. GetMatchItem then finds a rule by its exact rule number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
namespace RaldaZa.QD2013.QDCommon
{
    public class QdTzKeyWordHelper : XmlConfigHelper<QdTzKeyItem>
    {
        /// <summary>
        /// Null until a "00000" rule is loaded; if there are several, the last one read is kept.
        /// </summary>
        public QdTzKeyItem MatchAllKeyWord;

        /// <summary>
        /// 按规则编号（清单编号前缀）索引的关键字项；同一编号以后载入的为准
        /// </summary>
        internal Dictionary<string, QdTzKeyItem> _qdKeyDict = new Dictionary<string, QdTzKeyItem>();

        public QdTzKeyWordHelper()
        {
        }

        /// <summary>
        /// base(path) calls Load before this body runs; _qdKeyDict is already created then, because
        /// field initializers run before the base constructor.
        /// </summary>
        public QdTzKeyWordHelper(string path)
            : base(path)
        {
        }

        /// <summary>
        /// Replaces the base step, so children are not deserialized with XmlSerializer. "槽"
        /// elements at any depth are read, and each missing attribute leaves its field null.
        /// </summary>
        public override void Load(XElement element)
        {
            foreach (var el in element.Descendants("槽"))
            {
                QdTzKeyItem gzk = new QdTzKeyItem();
                XAttribute tmpAttr;
                if ((tmpAttr = el.Attribute("规则编号")) != null)
                {
                    gzk.QDBH = tmpAttr.Value;
                }
                if ((tmpAttr = el.Attribute("名称")) != null)
                {
                    gzk.Name = tmpAttr.Value;
                }
                if ((tmpAttr = el.Attribute("正规表达式")) != null)
                {
                    gzk.Mz = tmpAttr.Value;
                }
                if ((tmpAttr = el.Attribute("去后辍")) != null)
                {
                    gzk.SfQhz = tmpAttr.Value;
                }
                if ((tmpAttr = el.Attribute("去匹配")) != null)
                {
                    gzk.Qpp = tmpAttr.Value;
                }

                Items.Add(gzk);
                if (gzk.QDBH != null)
                {
                    _qdKeyDict[gzk.QDBH] = gzk;
                }
                if (gzk.QDBH == "00000")
                {
                    MatchAllKeyWord = gzk;
                }
            }
        }

        /// <summary>
        /// Scans Items in load order, so for a repeated rule number it returns the first one
        /// loaded, while _qdKeyDict keeps the last.
        /// </summary>
        public QdTzKeyItem GetMatchItem(string qdbh)
        {
            // Every item needs a "规则编号", as Equals is called on each QDBH; with no match an empty
            // item is returned, never null.
            var item = Items.FirstOrDefault(p => p.QDBH.Equals(qdbh));
            if (item != null)
            {
                return item;
            }
            return new QdTzKeyItem();
        }
    }
}

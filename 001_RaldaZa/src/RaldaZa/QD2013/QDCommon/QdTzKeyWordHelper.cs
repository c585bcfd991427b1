using System;
using System.Linq;
using System.Xml.Linq;
namespace RaldaZa.QD2013.QDCommon
{
    public class QdTzKeyWordHelper : XmlConfigHelper<QdTzKeyItem>
    {
        public QdTzKeyItem MatchAllKeyWord;

        public QdTzKeyWordHelper()
        {
        }

        public QdTzKeyWordHelper(string path)
            : base(path)
        {
        }

        /// <summary>
        /// Reads "槽" elements at any depth; absent attributes leave their fields null. Items is not
        /// cleared, so a second Load appends.
        /// </summary>
        public override void Load(XElement element)
        {
            foreach (var el in element.Descendants("槽"))
            {
                QdTzKeyItem gzk = new QdTzKeyItem();
                XAttribute tmpAttr;
                if ((tmpAttr = el.Attribute("规则编号")) != null)
                {
                    gzk.Qdbh = tmpAttr.Value;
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
                // The last item with rule number "00000" becomes MatchAllKeyWord.
                if (gzk.Qdbh == "00000")
                {
                    MatchAllKeyWord = gzk;
                }
            }
        }

        public QdTzKeyItem GetMatchItem(string qdbh)
        {
            // Every item needs a "规则编号", as Equals is called on each Qdbh; with no match an empty
            // item is returned, never null.
            var item = Items.FirstOrDefault(p => p.Qdbh.Equals(qdbh));
            if (item != null)
            {
                return item;
            }
            return new QdTzKeyItem();
        }
    }
}

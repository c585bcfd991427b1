/*
 * Resolves a code key to a configured value: GetMatched asks each GljBhItem in Items, in order,
 * whether it matches, and returns that item's Value.
 */
using System.Linq;
using System.Xml.Linq;
namespace RaldaZa.QD2013.QDCommon
{
    public class GljBhConfig : XmlConfigHelper<GljBhItem>
    {
        //: 其它人材编号
        public string QtRgBh { get; set; }
        //: 其它材料编号
        public string QtClBh { get; set; }
        //: 其它机械编号
        public string QtJxBh { get; set; }

        /// <summary>
        /// 加载
        /// </summary>
        /// <param name="element"></param>
        public override void Load(XElement element)
        {

        }

        public string GetMatched(string key)
        {
            // The first matching entry wins. IsMatched returns false for every code as written, so
            // this lookup always falls through to null.
            var item = this.Items.FirstOrDefault(p => p.IsMatched(key));
            if (item != null)
                return item.Value;
            return null;
        }
    }

    public class GljBhItem
    {
        public string Key { get; set; }
        public string Value { get; set; }

        public bool IsMatched(string bh)
        {
            return false;
        }
    }
}

/*
 * Maps a version string to a match XML file name. GetMatchedXmlByVer scans the VerMatchItem
 * entries in Items and tests each one with Common.CheckJssMatch. Load reads nothing from the
 * element, so lookups see only what Items already holds.
 */
using System.Linq;
using System.Xml.Linq;

namespace RaldaZa.QD2013.QDCommon
{
    public class DzVerMatchHelper : XmlConfigHelper<VerMatchItem>
    {
        /// <summary>
        /// 加载
        /// </summary>
        /// <param name="element"></param>
        public override void Load(System.Xml.Linq.XElement element)
        {

        }
        

        /// <summary>
        /// 根据版本，获取匹配xml
        /// </summary>
        /// <param name="ver"></param>
        /// <returns></returns>
        public string GetMatchedXmlByVer(string ver)
        {
            // Order in Items matters: the first entry that CheckJssMatch accepts wins, even if
            // later entries also match.
            var result = this.Items.FirstOrDefault(p => Common.CheckJssMatch(p.Ver, ver));
            if (result != null)
                return result.MatchXml;
            // An unmatched version yields an empty string, not null.
            return "";
        }
    }
    public class VerMatchItem
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public VerMatchItem()
        {

        }

        /// <summary>
        /// 版本
        /// </summary>
        public string Ver { get; set; }

        /// <summary>
        /// 匹配文件
        /// </summary>
        public string MatchXml { get; set; }

    }
}

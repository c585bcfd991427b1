/*
 * Loads the property-matching rules: GetMatchConfig takes the entry named by configFileName from
 * ApplicationConfig and deserializes it as XML into a MatchConfig, whose config root holds one
 * MatchItem per matchItem element.
 */
using System.Collections.Generic;
using System.Xml.Serialization;


namespace RaldaZa.QD2013.QDBusiness.FillGcProp
{
    public class GCPropMatchHelper
    {
        private static readonly string configFileName;

        /// <summary>
        /// 获取匹配配置
        /// </summary>
        public static MatchConfig GetMatchConfig()
        {
            return new ApplicationConfig()[configFileName].DeserializeFromXml<MatchConfig>();
        }

        static GCPropMatchHelper()
        {
            configFileName = "专业工程属性匹配.zxml";
        }
    }

    /// <summary>
    /// 分部分项属性匹配配置文件
    /// </summary>
    [System.Serializable]
    [XmlRoot("config")]
    public class MatchConfig
    {
        private List<MatchItem> _matchItems;

        public MatchConfig()
        {
            // A new instance starts with an empty list, so MatchItems is not null before any item
            // is added.
            _matchItems = new List<MatchItem>();
        }

        [XmlElement("matchItem")]
        public List<MatchItem> MatchItems
        {
            get
            {
                return _matchItems;
            }

            set
            {
                _matchItems = value;
            }
        }
    }
}

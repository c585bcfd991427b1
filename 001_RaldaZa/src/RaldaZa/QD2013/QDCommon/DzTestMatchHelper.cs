using System.Xml.Linq;

namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// Entries come from XML configuration and are read through Items, like the other
    /// XmlConfigHelper types.
    /// </summary>
    public class DzTestMatchHelper : XmlConfigHelper<TestMatchItem>
    {

        /// <summary>
        /// 加载
        /// </summary>
        /// <param name="element"></param>
        public override void Load(System.Xml.Linq.XElement element)
        {

        }

    }

    /// <summary>
    /// One test entry: a supported version plus one hash string per test file kind.
    /// </summary>
    public class TestMatchItem
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public TestMatchItem()
        {

        }

        public string GcPath { get; set; }

        /// <summary>
        /// 支持版
        /// </summary>
        public string Ver { get; set; }

        public string ShaForTbbj { get; set; }
        public string ShaForYszj { get; set; }
        public string ShaForZbqd { get; set; }

        public string ShaForZbqdhde { get; set; }

        public string ShaForZbkzj { get; set; }

    }
}

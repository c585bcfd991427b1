/*
 * Reads a whole TConfig from an XML file by running XmlSerializer over the root element, replacing
 * Config on each successful load. A missing file or an empty root leaves Config untouched.
 * Subclasses can override the element overload to read another shape.
 */
using System.IO;
using System.Xml.Linq;

namespace RaldaZa.QD2013.QDCommon
{
    public abstract class XmlAutoConfigHelper<TConfig> : XConfigHelper2<TConfig> where TConfig : new()
    {
        private string _path;

        public XmlAutoConfigHelper()
        {
        }

        public XmlAutoConfigHelper(string path)
            : base(path)
        {
        }

        public override void Load(string path)
        {
            if (!File.Exists(path))
                return;
            var element = XDocument.Load(path).Root;
            if (element != null) Load(element);
        }

        /// <summary>
        /// 由 XML 元素自动读出整个配置（按 TConfig 的结构反序列化）
        /// </summary>
        public virtual void Load(XElement element)
        {
            using (var reader = element.CreateReader())
            {
                // The root element must match what XmlSerializer expects for TConfig, or
                // Deserialize throws InvalidOperationException.
                Config = (TConfig)new System.Xml.Serialization.XmlSerializer(typeof(TConfig)).Deserialize(reader);
            }
        }
    }
}

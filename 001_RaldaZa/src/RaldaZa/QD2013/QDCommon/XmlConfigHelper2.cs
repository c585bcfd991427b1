/*
 * Base for configurations read by hand. Load(string) parses the file and passes its root element
 * to the abstract Load(XElement) that each subclass supplies. A missing file or a document without
 * a root is skipped.
 */
using System.IO;
using System.Xml.Linq;

namespace RaldaZa.QD2013.QDCommon
{
    public abstract class XmlConfigHelper2<TConfig> : XConfigHelper2<TConfig> where TConfig : new()
    {
        private string _path;

        public XmlConfigHelper2()
        {
        }

        public XmlConfigHelper2(string path)
            : base(path)
        {
        }

        public abstract void Load(XElement element);

        public override void Load(string path)
        {
            if (!File.Exists(path))
                return;
            var element = XDocument.Load(path).Root;
            if (element != null) Load(element);
        }
    }
}

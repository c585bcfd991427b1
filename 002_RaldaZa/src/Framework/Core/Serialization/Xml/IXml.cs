/*
 * XML formatter contract on IFormatterX. It adds a handler list, a comment flag, a Write taking an
 * optional name and an element switch, and access to an XmlWriter and an XmlReader.
 */
using System.Collections.Generic;
using System.Xml;
using RaldaZa.Framework.Core.Serialization.Interface;

namespace RaldaZa.Framework.Core.Serialization.Xml
{
    public interface IXml : IFormatterX
    {
        List<IXmlHandler> Handlers { get; }

        bool UseComment { get; set; }

        bool Write(object value, string name = null, System.Type type = null, bool isElement = false);

        XmlWriter GetWriter();

        XmlReader GetReader();
    }
}

/*
 * Declares XmlGeneral, an XML handler subclass with no members of its own.
 */
namespace RaldaZa.Framework.Core.Serialization.Xml
{
    public class XmlGeneral : XmlHandlerBase
    {
    }
}

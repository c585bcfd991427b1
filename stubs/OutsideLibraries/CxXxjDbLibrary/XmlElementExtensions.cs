// Stands in for the XML helper of the price-library assembly CxXxjDbLibrary, which no registry
// serves: the index analysis configuration (AnalzeConfig.Save) writes its rules' fields with it.
using System.Xml;

namespace CxXxjDbLibrary
{
    public static class XmlElementExtensions
    {
        /// <summary>
        /// Appends a child element of the given name holding the value: as CDATA unless cdata is false
        /// (a null value gives an empty element).
        /// </summary>
        public static XmlElement CreateChildByNodeName(this XmlElement element, string name, string value, bool cdata = true)
        {
            XmlElement child = element.OwnerDocument.CreateElement(name);
            if (!string.IsNullOrEmpty(value))
                child.AppendChild(cdata ? (XmlNode)element.OwnerDocument.CreateCDataSection(value) : element.OwnerDocument.CreateTextNode(value));
            element.AppendChild(child);
            return child;
        }
    }
}

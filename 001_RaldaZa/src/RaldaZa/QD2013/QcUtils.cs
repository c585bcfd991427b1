using System.Xml.Linq;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// Reading the fee-standard XML files (GsFyXm).
    /// </summary>
    public static class QcUtils
    {
        /// <summary>
        /// The value of the element's attribute of that name; the default when the element has none.
        /// </summary>
        public static string GetXmlAttribute(XElement element, string name, string defaultValue)
        {
            XAttribute attribute = element.Attribute(name);
            return attribute == null ? defaultValue : attribute.Value;
        }
    }
}

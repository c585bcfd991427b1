using System.Xml.Linq;
using System.Xml.Serialization;

namespace QDCommon
{
    /// <summary>
    /// Reads a whole configuration object from an XML element: the element is deserialized as T
    /// with its own name as the root, so a list reads the element's children as its items.
    /// </summary>
    public static class SPObject<T>
    {
        public static T From(XElement element)
        {
            var serializer = new XmlSerializer(typeof(T), new XmlRootAttribute(element.Name.LocalName));
            using (var reader = element.CreateReader())
            {
                return (T)serializer.Deserialize(reader);
            }
        }
    }
}

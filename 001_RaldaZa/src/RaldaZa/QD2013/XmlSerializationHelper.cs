using System.IO;
using System.Runtime.Serialization;
using System.Xml;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// Reads objects back from XML text. DataContractSerializer is used because the objects kept
    /// this way include dictionaries, which XmlSerializer cannot read.
    /// </summary>
    public static class XmlSerializationHelper
    {
        public static T GetInstanceByXml<T>(string xml)
        {
            using (var reader = XmlReader.Create(new StringReader(xml)))
            {
                return (T)new DataContractSerializer(typeof(T)).ReadObject(reader);
            }
        }
    }
}

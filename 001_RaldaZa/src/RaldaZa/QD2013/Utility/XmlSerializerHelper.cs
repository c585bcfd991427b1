using System.IO;
using System.Xml.Serialization;

namespace RaldaZa.QD2013.Utility
{
    /// <summary>
    /// Reads objects back from the XML that XmlSerializer wrote (AccuracySetting.LoadFromConfig).
    /// </summary>
    public static class XmlSerializerHelper
    {
        /// <summary>
        /// The object of type T read from the stream's current position.
        /// </summary>
        public static T DeserializeFromStream<T>(Stream stream)
        {
            return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
        }
    }
}

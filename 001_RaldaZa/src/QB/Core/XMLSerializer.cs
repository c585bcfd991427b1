/*
 * Wraps XmlSerializer for typed reads and writes on streams the caller owns; Default is a shared
 * instance, and neither method closes the stream.
 */
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace QB.Core
{
    /// <summary>
    /// Reads and writes QB's exchange-file elements as XML (System.Xml.Serialization).
    /// </summary>
    public class XMLSerializer
    {
        public static readonly XMLSerializer Default = new XMLSerializer();

        public T Deserialize<T>(Stream stream)
        {
            return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
        }

        public void Serialize<T>(T value, Stream stream)
        {
            // Writes UTF-8 without a byte-order mark; leaveOpen true keeps the stream open, and
            // disposing the writer flushes it.
            using (StreamWriter writer = new StreamWriter(stream, new UTF8Encoding(false), 4096, true))
            {
                new XmlSerializer(typeof(T)).Serialize(writer, value);
            }
        }
    }
}

/*
 * Makes a generic dictionary round-trip through XmlSerializer by writing each entry as an "Item"
 * element that holds the key's serialized element followed by the value's. ReadXml and WriteXml
 * each build one serializer per type argument through CreateReader or CreateWriter and reuse it
 * for every entry. Reading depends on the key element coming before the value element inside each
 * Item, which is the order WriteXml writes them.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Collections;

namespace RaldaZa.Framework.Core.Xml
{
    /// <summary>
    /// 扩展类用来序列化字典类
    /// </summary>
    [XmlRoot("Dictionary")]
    public class SerializableDictionary<TKey, TValue>
: Dictionary<TKey, TValue>, IXmlSerializable
    {
        public SerializableDictionary() { }
        public SerializableDictionary(IDictionary<TKey, TValue> dictionary)
            : base(dictionary) { }

        XmlSchema IXmlSerializable.GetSchema() { return null; }

        public void ReadXml(XmlReader reader)
        {
            // The empty flag must be taken before Read moves past the start tag; a self-closing
            // element has no end tag, so returning early also skips the final ReadEndElement.
            bool wasEmpty = reader.IsEmptyElement;
            reader.Read();

            if (wasEmpty) return;

            var xs1 = CreateReader<TKey>();
            var xs2 = CreateReader<TValue>();

            while (reader.NodeType != XmlNodeType.EndElement)
            {
                reader.ReadStartElement("Item");

                var key = xs1(reader);
                var value = xs2(reader);

                // Assigning through the indexer means a repeated key keeps the last value read
                // instead of throwing as Add would.
                this[key] = value;
                reader.ReadEndElement();
                // Skips whitespace so the loop test sees either the next Item or the dictionary's
                // closing element.
                reader.MoveToContent();
            }
            reader.ReadEndElement();
        }

        public void WriteXml(XmlWriter writer)
        {
            var xs1 = CreateWriter<TKey>();
            var xs2 = CreateWriter<TValue>();

            foreach (var kvp in this)
            {
                writer.WriteStartElement("Item");
                xs1(writer, kvp.Key);
                xs2(writer, kvp.Value);
                writer.WriteEndElement();
            }
        }

        static Func<XmlReader, T> CreateReader<T>()
        {
            var xs = new XmlSerializer(typeof(T));

            return r => (T)xs.Deserialize(r);
        }
        static Action<XmlWriter, T> CreateWriter<T>()
        {
            var xs = new XmlSerializer(typeof(T));
            var xsns = new XmlSerializerNamespaces();
            // Mapping the empty prefix to the empty namespace stops XmlSerializer from adding xsi
            // and xsd namespace declarations to every key and value element.
            xsns.Add("", "");

            return (w, v) => xs.Serialize(w, v, xsns);
        }
    }
}

/*
 * Reads XML files into XElement trees and pulls typed or string attribute values out of elements.
 * Load parses DTDs but, with no resolver, fetches no external resources and caps entity expansion
 * at ten million characters.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Xml;
using System.Xml.Linq;

namespace RaldaZa.QD2013.Data.Common
{
    public static class XElementEx
    {
        public static XElement Load(string fileName)
        {
            var settings = new XmlReaderSettings
            {
                DtdProcessing = DtdProcessing.Parse,
                XmlResolver = null,
                MaxCharactersFromEntities = 10000000
            };
            using (var reader = XmlReader.Create(fileName, settings))
            {
                return XElement.Load(reader, LoadOptions.None);
            }
        }
    }

    static class XElementExtensions
    {
        public static TValue AttribAs<TValue>(this XElement element, XName name, TValue defValue = default)
        {
            var attrib = element.Attribute(name);
            if (attrib == null)
            {
                return defValue;
            }
            var converter = TypeDescriptor.GetConverter(typeof(TValue));
            // The body runs at most once because of the break. When the type's converter cannot
            // read strings, the default comes back unchanged.
            for (; converter.CanConvertFrom(typeof(string)); converter = TypeDescriptor.GetConverter(typeof(TValue)))
            {
                // The invariant culture is used, so "1.5" parses as a double whatever the
                // machine's locale.
                object value = converter.ConvertFromInvariantString((string) attrib);
                if (value is TValue instance)
                {
                    defValue = instance;
                }
                break;
            }
            return defValue;
        }

        public static string AttribAsString(this XElement element, XName name)
        {
            // Gives null, not an empty string, when the attribute is missing.
            return element.Attribute(name)?.Value;
        }


    }
}

/*
 * Reads XML attributes with fallbacks: a missing attribute gives an empty string or defValue.
 */
using System;
using System.Security;
using System.Xml.Linq;

namespace RaldaZa.ImportExcelHelpersV2.Extension
{
    internal static class XElementExtensions
    {
        public static string AttribAsString(this XElement element, string name)
        {
            XAttribute attribute = element.Attribute(name);
            return attribute == null ? string.Empty : attribute.Value;
        }

        public static TValue AttribAs<TValue>(this XElement element, string name, TValue defValue = default(TValue))
        {
            XAttribute attribute = element.Attribute(name);
            // Convert.ChangeType converts using the current culture and throws on text it cannot
            // parse, so an attribute that is present but malformed throws instead of returning
            // defValue.
            return attribute == null ? defValue : (TValue)Convert.ChangeType(attribute.Value, typeof(TValue));
        }
    }
}

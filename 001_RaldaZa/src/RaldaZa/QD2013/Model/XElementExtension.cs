using System;
using System.Globalization;
using System.Xml.Linq;
using RaldaZa.Framework.Extension;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Reads the values of project XML exchange files: child element texts and attributes, with
    /// an empty or zero value where the file has none.
    /// </summary>
    public static class XElementExtension
    {
        /// <summary>
        /// The text of the child element name; "" when there is no such child.
        /// </summary>
        public static string StringElement(this XElement element, XName name)
        {
            XElement child = element == null ? null : element.Element(name);
            return child == null ? "" : child.Value;
        }

        /// <summary>
        /// The child element's text as a number; 0 when the child is missing or holds no number.
        /// </summary>
        public static decimal DecimalElement(this XElement element, XName name)
        {
            decimal value;
            return decimal.TryParse(element.StringElement(name), NumberStyles.Any, CultureInfo.InvariantCulture, out value) ? value : 0m;
        }

        /// <summary>
        /// True when the child element's text is "1" or "true" (any case).
        /// </summary>
        public static bool BoolElement(this XElement element, XName name)
        {
            string text = element.StringElement(name).Trim();
            return text == "1" || string.Equals(text, "true", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The child element's text as a whole number; 0 when the child is missing or holds none.
        /// </summary>
        public static int IntElement(this XElement element, XName name)
        {
            int value;
            return int.TryParse(element.StringElement(name), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : 0;
        }

        /// <summary>
        /// The child element's text as a date and time; DateTime.MinValue when the child is
        /// missing or holds no date.
        /// </summary>
        public static DateTime DateTimeElement(this XElement element, XName name)
        {
            DateTime value;
            return DateTime.TryParse(element.StringElement(name), CultureInfo.InvariantCulture, DateTimeStyles.None, out value) ? value : DateTime.MinValue;
        }

        /// <summary>
        /// True when the element has child elements.
        /// </summary>
        public static bool HaveElement(this XElement element)
        {
            return element != null && element.HasElements;
        }

        /// <summary>
        /// True when the element has a child element name.
        /// </summary>
        public static bool HaveElement(this XElement element, XName name)
        {
            return element != null && element.Element(name) != null;
        }

        /// <summary>
        /// The value of the attribute name; "" when the element has no such attribute.
        /// </summary>
        public static string AttributeValue(this XElement element, XName name)
        {
            return element.TryGetAttrValue(name);
        }

        /// <summary>
        /// The text of the child element name; "" when there is no such child.
        /// </summary>
        public static string GetChildValue(this XElement element, XName name)
        {
            return element.StringElement(name);
        }

        /// <summary>
        /// The child element's text converted to the type of defValue; defValue when the child
        /// is missing or its text does not convert.
        /// </summary>
        public static T GetChildValue<T>(this XElement element, XName name, T defValue)
        {
            XElement child = element == null ? null : element.Element(name);
            if (child == null)
            {
                return defValue;
            }
            try
            {
                return (T)Convert.ChangeType(child.Value, typeof(T), CultureInfo.InvariantCulture);
            }
            catch (FormatException)
            {
                return defValue;
            }
            catch (InvalidCastException)
            {
                return defValue;
            }
        }
    }
}

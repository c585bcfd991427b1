/*
 * Reads and writes attributes of LINQ to XML elements as typed values. Conversion uses the
 * invariant culture both ways, so text written by AddAttrib reads back with AttribAs on any
 * machine. AttribAs is the reader that AttribAsString builds on, and SetAttrib only forwards to
 * AddAttrib. FromXEle and ToXmlString convert between text and elements.
 */
using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Xml.Linq;

namespace RaldaZa.Framework.Extension
{
    /// <summary>
    /// Xml节点元素扩展方法
    /// </summary>
    public static class XElementExtensions
    {
        /// <summary>
        /// 获取XElement的节点属性
        /// </summary>
        /// <typeparam name="TValue">获取属性节点的类型</typeparam>
        /// <param name="element">节点</param>
        /// <param name="name">属性名称</param>
        /// <param name="defValue">默认值</param>
        /// <returns></returns>
        public static TValue AttribAs<TValue>(this XElement element, String name, TValue defValue = default)
        {
            // A null element or name throws ArgumentNullException instead of falling back to
            // defValue.
            if (element == null) throw new ArgumentNullException("element");
            if (name == null) throw new ArgumentNullException("name");

            XAttribute attrib = element.Attribute(name);
            // A missing attribute or a failed conversion gives defValue. Read as int, "12" gives
            // 12, while "abc" gives the default.
            if (attrib != null && attrib.Value != null)
                try { return (TValue)Convert.ChangeType(attrib.Value, typeof(TValue), CultureInfo.InvariantCulture); }
                catch { /* ignore this */ }

            return defValue;
        }

        /// <summary>
        /// 把Xml文本读成节点元素；空文本得到一个没有子节点的空元素
        /// </summary>
        /// <param name="xml">Xml文本</param>
        /// <returns></returns>
        public static XElement FromXEle(this string xml)
        {
            // Blank text gives an empty element named "xml". Other text must be a single
            // well-formed element, or XElement.Parse throws XmlException.
            if (string.IsNullOrWhiteSpace(xml))
                return new XElement("xml");
            return XElement.Parse(xml);
        }

        /// <summary>
        /// 获取Xml节点属性的String值
        /// </summary>
        /// <param name="element"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public static String AttribAsString(this XElement element, String name)
        {
            // A missing attribute gives "".
            return element.AttribAs(name, "");
        }

        /// <summary>
        /// 节点元素是否含有某个属性
        /// </summary>
        /// <param name="element"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public static bool HasAttrib(this XElement element, String name)
        {
            return element.Attribute(name) != null;
        }

        /// <summary>
        /// 添加节点属性
        /// </summary>
        /// <param name="element"></param>
        /// <param name="name"></param>
        /// <param name="value"></param>
        public static void AddAttrib(this XElement element, String name, Object value)
        {
            if (value == null)
            {
                // SetAttributeValue with a null value removes the attribute.
                element.SetAttributeValue(name, value);
                return;
            }
            if (value is bool)
            {
                // Bools are written as lowercase "true" or "false", which AttribAs reads back as
                // bool.
                element.SetAttributeValue(name, String.Format("{0}", value).ToLower());
                return;
            }
            else
            {
                String formatStr = "{0}";
                // The "R" format writes a double as text that parses back to the same value.
                if (value is double)
                    formatStr = "{0:R}"; // R - 往返格式
                if (value is decimal)
                    formatStr = "{0}";
                // Formatting uses the invariant culture, so 1.5 is written "1.5" on every machine.
                // SetAttributeValue replaces an existing attribute, so "adding" an existing name
                // overwrites it.
                element.SetAttributeValue(name, String.Format(CultureInfo.InvariantCulture, formatStr, value));
                return;
            }
        }

        /// <summary>
        /// 设置属性值
        /// </summary>
        /// <param name="element"></param>
        /// <param name="name"></param>
        /// <param name="value"></param>
        public static void SetAttrib(this XElement element, String name, Object value)
        {
            element.AddAttrib(name, value);
        }

        /// <summary>
        /// 节点的 Xml 文本（不缩进）
        /// </summary>
        public static string ToXmlString(this XElement element)
        {
            // Writes the element without indentation or line breaks.
            return element.ToString(SaveOptions.DisableFormatting);
        }
    }
}

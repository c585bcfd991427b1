/*
 * Typed reading of attributes on XmlDocument nodes. AttribAs converts an attribute's text with the
 * invariant culture and falls back to a default when the attribute is missing or won't convert.
 * AttribAsString is its string form, returning "" in those cases.
 */
using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Xml;

namespace RaldaZa.Framework.Extension
{
    /// <summary>
    /// Xml节点元素扩展方法
    /// </summary>
    public static class XmlNodeExtensions
    {

        /// <summary>
        /// 对Xml节点元素进行转换操作
        /// </summary>
        /// <typeparam name="TValue"></typeparam>
        /// <param name="element"></param>
        /// <param name="name"></param>
        /// <param name="defValue"></param>
        /// <returns></returns>
        public static TValue AttribAs<TValue>(this XmlNode element, String name, TValue defValue = default)
        {
            if (element == null) throw new ArgumentNullException("element");
            if (name == null) throw new ArgumentNullException("name");

            // XmlNode.Attributes is null for nodes other than elements, so element must be a node
            // that has an attribute collection.
            var attrib = element.Attributes[name];
            if (attrib != null && attrib.Value != null)
                try { return (TValue)Convert.ChangeType(attrib.Value, typeof(TValue), CultureInfo.InvariantCulture); }
                catch { /* ignore this */ }

            // A missing attribute or a failed conversion gives defValue.
            return defValue;
        }

        /// <summary>
        /// 对Xml节点元素转为Str
        /// </summary>
        /// <param name="element"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public static String AttribAsString(this XmlNode element, String name)
        {
            return element.AttribAs(name, "");
        }
    }
}

using System;
using System.Linq;
using System.Xml.Linq;

namespace RaldaZa.Framework.Extension
{
    /// <summary>
    /// 读写 Xml 节点属性和子节点的扩展方法
    /// </summary>
    public static class XElementAttributeExtensions
    {
        /// <summary>
        /// 属性值；节点为空或没有该属性时返回空串，不抛异常
        /// </summary>
        public static string TryGetAttrValue(this XElement element, string name)
        {
            XAttribute attribute = element == null ? null : element.Attribute(name);
            return attribute == null ? string.Empty : attribute.Value;
        }

        /// <summary>
        /// Xml 文本根节点的属性值；文本为空或没有该属性时返回空串
        /// </summary>
        public static string GetAttrValue(this string xml, string name)
        {
            if (string.IsNullOrWhiteSpace(xml)) return string.Empty;
            return XElement.Parse(xml).TryGetAttrValue(name);
        }

        /// <summary>
        /// 属性值；没有该属性时返回 null
        /// </summary>
        public static string GetAttributeValue(this XElement element, string name)
        {
            XAttribute attribute = element.Attribute(name);
            return attribute == null ? null : attribute.Value;
        }

        /// <summary>
        /// 属性值；没有该属性时返回空串
        /// </summary>
        public static string XAttributeValue(this XElement element, string name)
        {
            XAttribute attribute = element.Attribute(name);
            return attribute == null ? string.Empty : attribute.Value;
        }

        /// <summary>
        /// 属性值；没有该属性时返回 defaultValue
        /// </summary>
        public static string GetValue(this XElement element, string name, string defaultValue = "")
        {
            XAttribute attribute = element.Attribute(name);
            return attribute == null ? defaultValue : attribute.Value;
        }

        public static bool HasAttribute(this XElement element, string name)
        {
            return element.Attribute(name) != null;
        }

        /// <summary>
        /// 有该属性则改值，没有则新建
        /// </summary>
        public static XAttribute CreateOrSetAttribute(this XElement element, string name, object value)
        {
            XAttribute attribute = element.Attribute(name);
            if (attribute == null)
            {
                attribute = new XAttribute(name, value ?? string.Empty);
                element.Add(attribute);
            }
            else
            {
                attribute.Value = value == null ? string.Empty : value.ToString();
            }
            return attribute;
        }

        /// <summary>
        /// 在最前面插入子节点
        /// </summary>
        public static XElement AddFirstElement(this XElement element, XElement child)
        {
            element.AddFirst(child);
            return child;
        }

        /// <summary>
        /// 删除名为 name 的全部子节点；返回是否删除了节点
        /// </summary>
        public static bool RemoveIfExist(this XElement element, XName name)
        {
            var children = element.Elements(name).ToList();
            children.ForEach(child => child.Remove());
            return children.Count > 0;
        }
    }
}

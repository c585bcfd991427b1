/*
 * LINQ to XML helpers for reading attributes with a fallback value, setting attributes, adding and
 * removing children, filtering element sequences, and sorting attributes. The attribute readers
 * differ only in what they return when the attribute is missing. TryGetAttrValue and its wrappers
 * give "" and also accept a null element. GetValue gives a chosen default, and GetAttributeValue
 * and getAttrib give null. The two AddBranches overloads add one BRANCH child per XmItem and let a
 * callback fill each one.
 */
using System;
using System.Collections.Generic;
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
        public static string TryGetAttrValue(this XElement element, XName name)
        {
            // Only this getter (and the methods built on it) accepts a null element; the others
            // call element.Attribute directly and throw on null.
            XAttribute attribute = element == null ? null : element.Attribute(name);
            return attribute == null ? string.Empty : attribute.Value;
        }

        /// <summary>
        /// Xml 文本根节点的属性值；文本为空或没有该属性时返回空串
        /// </summary>
        public static string GetAttrValue(this string xml, string name)
        {
            if (string.IsNullOrWhiteSpace(xml)) return string.Empty;
            // Only blank text is caught; malformed Xml makes XElement.Parse throw XmlException.
            return XElement.Parse(xml).TryGetAttrValue(name);
        }

        /// <summary>
        /// 属性值；没有该属性时返回 null
        /// </summary>
        public static string GetAttributeValue(this XElement element, string name)
        {
            // Passing null as the default is what makes a missing attribute give null here, unlike
            // XAttributeValue's "".
            return element.GetValue(name, null);
        }

        /// <summary>
        /// 属性值；没有该属性时返回空串
        /// </summary>
        public static string XAttributeValue(this XElement element, string name)
        {
            return element.GetValue(name);
        }

        /// <summary>
        /// 属性值；没有该属性时返回 defaultValue
        /// </summary>
        public static string GetValue(this XElement element, string name, string defaultValue = "")
        {
            // The string name becomes an XName with no namespace, so namespaced attributes are not
            // found.
            XAttribute attribute = element.Attribute(name);
            return attribute == null ? defaultValue : attribute.Value;
        }

        /// <summary>
        /// 属性值；属性为 null 时得空串
        /// </summary>
        public static string ToSafeString(this XAttribute attribute)
        {
            return attribute == null ? string.Empty : attribute.Value;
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
                // A new attribute's value is formatted by XAttribute (Xml formatting for dates,
                // numbers and bools), while an existing attribute gets ToString(); the same value
                // can therefore produce different text.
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
            // The children are listed first, because removing nodes while enumerating the live
            // Elements sequence would end the loop early.
            var children = element.Elements(name).ToList();
            children.ForEach(child => child.Remove());
            return children.Count > 0;
        }

        /// <summary>
        /// 新建子节点并返回它；value 不为 null 时作为节点值
        /// </summary>
        public static XElement AddSubElement(this XElement element, XName name, object value = null)
        {
            // An XElement or XAttribute passed as value becomes a child or an attribute of the new
            // node, not text.
            var child = value == null ? new XElement(name) : new XElement(name, value);
            element.Add(child);
            return child;
        }

        /// <summary>
        /// 每个值新建一个名为 name 的子节点；返回本节点
        /// </summary>
        public static XElement AddSubs<T>(this XElement element, IEnumerable<T> values, XName name)
        {
            if (values != null)
            {
                foreach (T value in values)
                {
                    // A null item in values gives an empty child element.
                    element.AddSubElement(name, value);
                }
            }
            return element;
        }

        /// <summary>
        /// 设置属性（已有则改值）；返回本节点
        /// </summary>
        public static XElement AddAtt(this XElement element, XName name, object value)
        {
            // SetAttributeValue removes the attribute when given null; the ?? keeps the attribute
            // and sets it to "".
            element.SetAttributeValue(name, value ?? string.Empty);
            return element;
        }

        /// <summary>
        /// 序列中名为 name 的节点
        /// </summary>
        public static IEnumerable<XElement> GetElements(this IEnumerable<XElement> elements, XName name)
        {
            // Compares the full XName, so the namespace must match as well as the local name.
            return elements.Where(x => x.Name == name);
        }

        /// <summary>
        /// 序列中第一个名为 name 的节点；没有时得 null
        /// </summary>
        public static XElement GetElement(this IEnumerable<XElement> elements, XName name)
        {
            return elements.FirstOrDefault(x => x.Name == name);
        }

        /// <summary>
        /// 从本节点起依次按 names 逐级取子节点，得最后一级的全部节点
        /// </summary>
        public static IEnumerable<XElement> GetXElementsThrouthXNames(this XElement element, IEnumerable<string> names)
        {
            // Starts from a one-item sequence; each name takes that child of every current node,
            // so names {"A","B"} gives every B under every A, and an empty list returns the
            // element itself.
            IEnumerable<XElement> current = new[] { element };
            foreach (string name in names)
            {
                current = current.Elements(name);
            }
            return current;
        }

        /// <summary>
        /// 是否有该属性，有则由 attribute 带出
        /// </summary>
        public static bool OnHasAttribute(this XElement element, string name, out XAttribute attribute)
        {
            attribute = element.Attribute(name);
            return attribute != null;
        }

        /// <summary>
        /// 属性值；没有该属性时得 null
        /// </summary>
        public static string getAttrib(this XElement element, string name)
        {
            return element.GetAttributeValue(name);
        }

        /// <summary>
        /// 属性值；没有该属性时得空串
        /// </summary>
        public static string getAttribString(this XElement element, string name)
        {
            return element.TryGetAttrValue(name);
        }

        /// <summary>
        /// 属性值；没有该属性时得空串
        /// </summary>
        public static string getSingleAttrib(this XElement element, string name)
        {
            return element.TryGetAttrValue(name);
        }

        /// <summary>
        /// 属性转 int；没有该属性或不能转时得 0
        /// </summary>
        public static int getAttribInt(this XElement element, string name)
        {
            int result;
            // "12.5" does not parse as an int and gives 0, the same result as a missing attribute.
            return int.TryParse(element.TryGetAttrValue(name), out result) ? result : 0;
        }

        /// <summary>
        /// 属性转 decimal；没有该属性或不能转时得 0
        /// </summary>
        public static decimal getAttribDecimal(this XElement element, string name)
        {
            decimal result;
            // Parsing uses the current culture, so the decimal separator must match the one the
            // value was written with.
            return decimal.TryParse(element.TryGetAttrValue(name), out result) ? result : 0;
        }

        /// <summary>
        /// 属性按名称排序，使同样内容的节点输出一致
        /// </summary>
        public static void SortAttrbites(this XElement element)
        {
            // The list is built before RemoveAttributes because OrderBy is lazy; ordinal order
            // puts "Z" before "a".
            var attributes = element.Attributes().OrderBy(x => x.Name.ToString(), StringComparer.Ordinal).ToList();
            element.RemoveAttributes();
            element.Add(attributes);
        }

        /// <summary>
        /// One BRANCH child a child item of the item (its rations), each filled by fill.
        /// </summary>
        public static XElement AddBranches(this XElement element, RaldaZa.QD2013.Model.XmItem item, Action<XElement, RaldaZa.QD2013.Model.XmItem> fill)
        {
            // OfType skips entries that are not XmItem, including nulls; each BRANCH is attached
            // before fill runs, so fill writes into a node that is already in the tree.
            foreach (RaldaZa.QD2013.Model.XmItem child in item.XmItems.OfType<RaldaZa.QD2013.Model.XmItem>())
                fill(element.AddSubElement("BRANCH"), child);
            return element;
        }

        /// <summary>
        /// One BRANCH child a bill item of the sub-part work.
        /// </summary>
        public static XElement AddBranches(this XElement element, RaldaZa.QD2013.Model.Fxgc fxgc, Action<XElement, RaldaZa.QD2013.Model.XmItem> fill)
        {
            // BRANCH children follow the order in which GetXmLists returns the items.
            foreach (RaldaZa.QD2013.Model.XmItem child in fxgc.GetXmLists())
                fill(element.AddSubElement("BRANCH"), child);
            return element;
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// The properties of an element that an undo record (ElementPropsMementoBuilder) snapshots and
    /// puts back: PTypes maps the name of each public instance property of the element's type that
    /// the element stores itself (auto-implemented, read and write) and that holds a plain value
    /// (number, text, date, enum) to its type. Properties that compute or forward their value
    /// (e.g. XmItem.OriJSSES to its quantity store) are not kept.
    /// </summary>
    public class ElementProps
    {
        public ElementProps(Element element) : this(element, true)
        {
        }

        /// <summary>
        /// With autoOnly false, a plain value the element keeps in a field of its own is kept too.
        /// </summary>
        protected ElementProps(Element element, bool autoOnly)
        {
            PTypes = element.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0 && p.GetGetMethod() != null && p.GetSetMethod() != null && (!autoOnly || p.GetGetMethod().IsDefined(typeof(CompilerGeneratedAttribute), false)) && IsPlainValue(p.PropertyType))
                .GroupBy(p => p.Name)
                .ToDictionary(g => g.Key, g => g.First().PropertyType);
        }

        public Dictionary<string, Type> PTypes { get; private set; }

        private static bool IsPlainValue(Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime);
        }
    }

    /// <summary>
    /// The properties of an XmItem an undo record keeps.
    /// </summary>
    public class XmItemProps : ElementProps
    {
        public XmItemProps(XmItem element) : base(element)
        {
        }
    }

    /// <summary>
    /// The properties of a ZhItem an undo record keeps.
    /// </summary>
    public class ZhItemProps : ElementProps
    {
        public ZhItemProps(ZhItem element) : base(element)
        {
        }
    }

    /// <summary>
    /// The properties of a JeItem an undo record keeps.
    /// </summary>
    public class JeItemProps : ElementProps
    {
        public JeItemProps(JeItem element) : base(element)
        {
        }
    }

    /// <summary>
    /// The properties of any other element (a catalog, a consumption line, a feature) an undo record keeps: each
    /// public read-write plain value, also those kept in a field (a catalog's Name, a line's DJ and SL).
    /// </summary>
    public class OtherElementProps : ElementProps
    {
        public OtherElementProps(Element element) : base(element, false)
        {
        }
    }
}

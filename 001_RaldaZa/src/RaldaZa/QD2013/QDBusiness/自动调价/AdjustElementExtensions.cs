using System;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QDBusiness.自动调价
{
    /// <summary>
    /// What the adjustable elements are asked by name: the property a value type reads and writes,
    /// the item an element stands for, and whether it carries a value type.
    /// </summary>
    public static class AdjustElementExtensions
    {
        /// <summary>
        /// The property of an element that holds the value type: 单价 (Dj, JxGateDj, Xxj) is DJ, 数量
        /// (SL, Sl) is SL; the others are named as the type.
        /// </summary>
        public static string GetName(this AdjustValueType type)
        {
            switch (type)
            {
                case AdjustValueType.单价:
                case AdjustValueType.Dj:
                case AdjustValueType.JxGateDj:
                case AdjustValueType.Xxj:
                    return "DJ";
                case AdjustValueType.数量:
                case AdjustValueType.SL:
                case AdjustValueType.Sl:
                    return "SL";
                default:
                    return type.ToString();
            }
        }

        /// <summary>
        /// The property that keeps the value the control price was made with: the value type's
        /// property with "Kzj" after it.
        /// </summary>
        public static string GetBaseName(this AdjustValueType type)
        {
            return type.GetName() + "Kzj";
        }

        /// <summary>
        /// The item the element stands for: a wrapper's item, else the element itself.
        /// </summary>
        public static object GetAsItem(this ICanAdjustElement element)
        {
            AdjustElement wrapper = element as AdjustElement;
            return wrapper != null ? wrapper.Item : element;
        }

        /// <summary>
        /// Whether the element carries the value type: a wrapper's item has its property; the model's
        /// elements answer every type (0 for one they lack).
        /// </summary>
        public static bool HasRightAdjustValueType(this ICanAdjustElement element, AdjustValueType type)
        {
            AdjustElement wrapper = element as AdjustElement;
            if (wrapper == null)
                return true;
            return wrapper.Item != null && wrapper.Item.GetType().GetProperty(type.GetName()) != null;
        }

        /// <summary>
        /// Sets a property of the object by name; nothing when it has no such property.
        /// </summary>
        public static void SetProp(this object item, string name, object value)
        {
            var prop = item.GetType().GetProperty(name);
            if (prop != null && prop.CanWrite)
                prop.SetValue(item, value, null);
        }
    }
}

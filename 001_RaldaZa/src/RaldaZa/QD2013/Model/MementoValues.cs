using System.Reflection;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Values of the element a memento stands for, read and set by property name (the keys of a
    /// setting tree's columns).
    /// </summary>
    public static class MementoValues
    {
        /// <summary>
        /// The value of the element's property named key; null when it has none.
        /// </summary>
        public static object GetValue(this IMemento memento, string key)
        {
            object element = memento.GetElement;
            PropertyInfo property = element == null || key == null ? null : element.GetType().GetProperty(key);
            return property == null ? null : property.GetValue(element, null);
        }

        /// <summary>
        /// Sets the element's property named key; a key the element has no writable property of
        /// is passed over.
        /// </summary>
        public static void SetValue(this IMemento memento, string key, object value)
        {
            object element = memento.GetElement;
            PropertyInfo property = element == null || key == null ? null : element.GetType().GetProperty(key);
            if (property != null && property.CanWrite)
                property.SetValue(element, value, null);
        }
    }
}

using System.Linq;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using RaldaZa.Framework.Core;

namespace RaldaZa.QD2013.Model.XsItemExp
{
    /// <summary>
    /// Takes and puts back the state of an element for its undo records: the values of its
    /// properties, or its whole serialized data.
    /// </summary>
    public static class XsElementFunc
    {
        /// <summary>
        /// The values of the element's public properties that can be both read and written,
        /// by property name.
        /// </summary>
        public static Dictionary<string, object> CloneProperties(Element element)
        {
            Dictionary<string, object> values = new Dictionary<string, object>();
            foreach (PropertyInfo property in element.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (property.CanRead && property.CanWrite && property.GetIndexParameters().Length == 0)
                {
                    values[property.Name] = property.GetValue(element, null);
                }
            }
            return values;
        }

        /// <summary>
        /// Writes the stored values back into the element's properties of those names; a null
        /// set of values changes nothing.
        /// </summary>
        public static void SetProperties(Element element, Dictionary<string, object> values)
        {
            if (values == null)
            {
                return;
            }
            foreach (KeyValuePair<string, object> pair in values)
            {
                // A property hidden by one of the same name in a derived class is found twice; the most derived is set.
                var candidates = element.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.Name == pair.Key && p.GetIndexParameters().Length == 0).ToList();
                PropertyInfo property = candidates.FirstOrDefault(p => candidates.All(q => q.DeclaringType.IsAssignableFrom(p.DeclaringType)));
                if (property != null && property.CanWrite)
                {
                    property.SetValue(element, pair.Value, null);
                }
            }
        }

        /// <summary>
        /// Serializes the element into a new stream.
        /// </summary>
        public static void ReadElement(Element element, out MemoryStream dataStream)
        {
            dataStream = new MemoryStream();
            element.SaveToStream(dataStream);
        }

        /// <summary>
        /// Reads a copy of the element back from a stream written by ReadElement and gives the
        /// element the copy's property values.
        /// </summary>
        public static void FillElement(Element element, MemoryStream dataStream)
        {
            if (dataStream == null)
            {
                return;
            }
            dataStream.Position = 0;
            // Read back as ReadElement wrote it (XWriteTo), into an element of the same type.
            Element copy = (Element)XDocSerializerUtils.XReadFrom(dataStream, element.GetType());
            Dictionary<string, object> values = CloneProperties(copy);
            // The stream holds no parent or owner (neither is serialized): the element stays where it stands.
            values.Remove("Parent");
            values.Remove("Owner");
            SetProperties(element, values);
        }

        /// <summary>
        /// The nearest T above the element (not the element itself); null when there is none.
        /// </summary>
        public static T FindOwner<T>(Element element) where T : QObject
        {
            return element == null ? null : element.ReversalParent<T>(false);
        }
    }
}

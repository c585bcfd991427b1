using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace RaldaZa.Framework.Extension
{
    public static class ListExtension
    {
        ///<summary>
        /// List<T> 转XmL
        ///</summary>
        ///<param name="list">对象</param>
        ///<typeparam name="T">泛型</typeparam>
        ///<returns>xml</returns>
        public static string ToXml<T>(this List<T> list)
        {
            // A new XmlSerializer is built from List<T> on every call.
            var xObject = list;
            var xmlformat = new XmlSerializer(xObject.GetType());
            var ewriter = new StringWriter();
            xmlformat.Serialize(ewriter, xObject);

            // The XML declaration says utf-16, because StringWriter reports UTF-16 encoding.
            return ewriter.ToString();
        }

        ///<summary>
        /// List<T> 转XmL
        ///</summary>
        ///<param name="list">对象</param>
        ///<typeparam name="T">泛型</typeparam>
        ///<returns>xml</returns>
        public static string ToXml<T>(this IEnumerable<T> list)
        {
            // The runtime type, not IEnumerable<T>, sets the root element and must be a type
            // XmlSerializer accepts, such as an array or List<T>.
            var xObject = list;
            var xmlformat = new XmlSerializer(xObject.GetType());
            var ewriter = new StringWriter();
            xmlformat.Serialize(ewriter, xObject);

            return ewriter.ToString();
        }

        /// <summary>
        /// Whether the list holds an item (that meets match, when given); null for a list that is null.
        /// </summary>
        public static bool? AnyAsNull<T>(this List<T> list, System.Func<T, bool> match = null)
        {
            if (list == null)
                return null;
            return match == null ? list.Count > 0 : list.Exists(new System.Predicate<T>(match));
        }
    }
}

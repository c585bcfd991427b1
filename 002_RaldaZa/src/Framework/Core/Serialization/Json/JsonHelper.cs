/*
 * Static facade over one shared IJsonHost, a JsonHost built on first access. ToJson,
 * SerializeObject and ModelToJson all call its Write without indentation, and JsonToModel casts
 * the result of Read to T.
 */
using System.Diagnostics;

namespace RaldaZa.Framework.Core.Serialization.Json
{
    public static class JsonHelper
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private static IJsonHost _mSerializer;

        /// <summary>
        /// The shared serializer, made on first use.
        /// </summary>
        private static IJsonHost Serializer
        {
            get { return _mSerializer ?? (_mSerializer = new JsonHosting.JsonHost()); }
        }

        public static string ToJson(object value)
        {
            return Serializer.Write(value);
        }

        public static string SerializeObject(object value)
        {
            return Serializer.Write(value);
        }

        public static string ModelToJson(object model)
        {
            return Serializer.Write(model);
        }

        public static T JsonToModel<T>(string json)
        {
            // The cast throws if Read returns another type, or returns null while T is a
            // non-nullable value type.
            return (T)Serializer.Read(json, typeof(T));
        }
    }
}

/*
 * Implements IJsonHost over Newtonsoft.Json: Write serializes, Read deserializes to a given type,
 * and Convert maps an object onto another type through a JToken.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RaldaZa.Framework.Core.Serialization.Json;

namespace JsonHosting
{
    internal class JsonHost : IJsonHost
    {
        public string Write(object value, bool indented = false)
        {
            return JsonConvert.SerializeObject(value, indented ? Formatting.Indented : Formatting.None);
        }

        public object Read(string json, Type type)
        {
            return JsonConvert.DeserializeObject(json, type);
        }

        public object Convert(object obj, Type targetType)
        {
            // A null obj gives null without building a JToken, so Convert(null, typeof(int))
            // returns null, not 0.
            return obj == null ? null : JToken.FromObject(obj).ToObject(targetType);
        }
    }
}

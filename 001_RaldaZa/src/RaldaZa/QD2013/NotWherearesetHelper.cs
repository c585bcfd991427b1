/*
 * Flattens a project's info into one name-to-value dictionary: the fixed fields first, then each
 * entry of the free-form Params, which may be a JSON object, a generic dictionary or a non-generic
 * dictionary; Params of any other type are ignored.
 */
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// 工程表头值
    /// </summary>
    public static class NotWherearesetHelper
    {
        /// <summary>
        /// 工程信息的表头值：工程名称、类型等各项，再加其自由参数（Params）的各项（同名时参数为准）
        /// </summary>
        public static Dictionary<string, object> GetHeadDictionary(GcInfo gcInfo)
        {
            var head = new Dictionary<string, object>();
            // A null gcInfo gives an empty dictionary, never null.
            if (gcInfo == null)
            {
                return head;
            }

            head["GcName"] = gcInfo.GcName;
            head["GcLX"] = gcInfo.GcLX;
            head["TbrMc"] = gcInfo.TbrMc;
            head["PrId"] = gcInfo.PrId;
            head["PrName"] = gcInfo.PrName;
            head["StoreVersion"] = gcInfo.StoreVersion;

            // Params entries are written after the fixed fields, so a parameter named "GcName"
            // replaces that field's value.
            var jobject = gcInfo.Params as JObject;
            if (jobject != null)
            {
                foreach (var property in jobject.Properties())
                {
                    // JSON scalars are unwrapped to their plain .NET value; arrays and nested
                    // objects are stored as the JToken itself.
                    var value = property.Value as JValue;
                    head[property.Name] = value != null ? value.Value : property.Value;
                }
            }
            else if (gcInfo.Params is IDictionary<string, object>)
            {
                foreach (var pair in (IDictionary<string, object>)gcInfo.Params)
                {
                    head[pair.Key] = pair.Value;
                }
            }
            else if (gcInfo.Params is IDictionary)
            {
                foreach (DictionaryEntry entry in (IDictionary)gcInfo.Params)
                {
                    // Keys are turned into text with Convert.ToString; two keys with the same text
                    // keep the later value.
                    head[System.Convert.ToString(entry.Key)] = entry.Value;
                }
            }

            return head;
        }
    }
}

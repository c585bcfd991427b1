using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.Text;
using RaldaZa.QD2013.Model;
using Newtonsoft.Json;

namespace RaldaZa.QD2013.WorkSpace.WorkSpaceAction
{
    /// <summary>
    /// The small helpers the project commands of this folder (集中组价, 项目审查, ...) write their
    /// steps with.
    /// </summary>
    public static class 集中组价Extensions
    {
        /// <summary>Runs the action on every item.</summary>
        public static void For<T>(this IEnumerable<T> items, Action<T> action)
        {
            foreach (T item in items.ToList())
                action(item);
        }

        /// <summary>The items themselves (to go on with).</summary>
        public static IEnumerable<T> Each<T>(this IEnumerable<T> items)
        {
            return items;
        }

        /// <summary>
        /// The first item under the owner (a catalog or an item) that matches, or none.
        /// </summary>
        public static XmItem FirstOrDefault(this Element owner, Func<XmItem, bool> match)
        {
            var catalog = owner as GcCatalog;
            if (catalog != null)
                return catalog.GetAllXmList().FirstOrDefault(match);
            var item = owner as XmItem;
            return item == null ? null : item.GetAllXmList().Skip(1).FirstOrDefault(match);
        }

        /// <summary>The first item, or none.</summary>
        public static T Head<T>(this IEnumerable<T> items)
        {
            return items == null ? default(T) : items.FirstOrDefault();
        }

        /// <summary>
        /// The object as JSON (an element as its kind and name; the names given are left out of
        /// nothing else: they name the properties the caller ignores).
        /// </summary>
        public static string Json(this object value, params string[] ignoredProperties)
        {
            if (value is Element)
                return JsonConvert.SerializeObject(new { Type = value.GetType().Name, Name = ((Element)value).Name });
            try
            {
                return JsonConvert.SerializeObject(value, new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore, MaxDepth = 8 });
            }
            catch (JsonException)
            {
                return value == null ? "null" : value.ToString();
            }
        }

        /// <summary>The JSON text read as a T.</summary>
        public static T Json<T>(this string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }

        /// <summary>The value when it is set, else the one given.</summary>
        public static int Or(this int value, int otherwise)
        {
            return value == 0 ? otherwise : value;
        }

        public static bool Or(this bool? value, bool otherwise)
        {
            return value ?? otherwise;
        }

        /// <summary>Runs the action on the value when the condition holds of it.</summary>
        public static void x<T>(this T value, Func<T, bool> condition, Action<T> action)
        {
            if (condition(value))
                action(value);
        }

        /// <summary>The value, or what the function makes of it when it is zero.</summary>
        public static double IsZero(this double value, Func<double, double> whenZero)
        {
            return value == 0 ? whenZero(value) : value;
        }

        /// <summary>The number with the digits given after the point.</summary>
        public static string ToStr(this double value, int digits)
        {
            return value.ToString("F" + digits, CultureInfo.InvariantCulture);
        }

        /// <summary>The number as text.</summary>
        public static string ToStr(this int value)
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>The setting of the id, or none.</summary>
        public static GcPropValueItem TryGet(this Dictionary<int, GcPropValueItem> props, PropKey key)
        {
            GcPropValueItem item;
            return props.TryGetValue(key.Id, out item) ? item : null;
        }

        /// <summary>The object as a number, or the default when it is none.</summary>
        public static double Double(this object value, double defaultValue)
        {
            double number;
            return value != null && double.TryParse(Convert.ToString(value, CultureInfo.InvariantCulture), NumberStyles.Any, CultureInfo.InvariantCulture, out number) ? number : defaultValue;
        }

        /// <summary>The number as text (with trimTrailingZeros no trailing zeros).</summary>
        public static string ToSerialString(this double value, bool trimTrailingZeros)
        {
            return trimTrailingZeros ? value.ToString("0.############", CultureInfo.InvariantCulture) : value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>The text matches the pattern.</summary>
        public static bool Regex(this string text, string pattern)
        {
            return text != null && System.Text.RegularExpressions.Regex.IsMatch(text, pattern);
        }

        /// <summary>The text is a whole number.</summary>
        public static bool CxIsInt(this string text)
        {
            int number;
            return int.TryParse(text, out number);
        }

        /// <summary>The MD5 of the MD5 of the text (hex).</summary>
        public static string MD5EncryptTwo(this string text)
        {
            return Md5(Md5(text ?? ""));
        }

        private static string Md5(string text)
        {
            using (MD5 md5 = MD5.Create())
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(text)).Select(b => b.ToString("x2")));
        }

        /// <summary>
        /// A deep copy of the object (binary serialization). A catalog whose data holds parts that
        /// cannot be serialized is copied with an item list of its own (copies of its items) and
        /// its other parts shared.
        /// </summary>
        public static T DeepCopyWithBinary<T>(this T value)
        {
            var formatter = new BinaryFormatter();
            using (var stream = new MemoryStream())
            {
                try
                {
                    formatter.Serialize(stream, value);
                }
                catch (System.Runtime.Serialization.SerializationException)
                {
                    var catalog = value as GcCatalog;
                    if (catalog == null)
                        throw;
                    var copy = (GcCatalog)typeof(object).GetMethod("MemberwiseClone", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(catalog, null);
                    var items = new XmList();
                    foreach (XmItem item in catalog.XmItems)
                        items.Add(item.Clone());
                    copy.XmItems = items;
                    return (T)(object)copy;
                }
                stream.Position = 0;
                return (T)formatter.Deserialize(stream);
            }
        }

        /// <summary>The object as a T, or none.</summary>
        public static T ConvertType<T>(this object value) where T : class
        {
            return ToHtableItem(value) as T ?? value as T;
        }

        /// <summary>
        /// The fee table the value chooses, as stored: a stored table as it is, a fee table's rows.
        /// </summary>
        public static HtableValue.HtableItem ToHtableItem(this object value)
        {
            if (value is HtableValue.HtableItem)
                return (HtableValue.HtableItem)value;
            var table = value as FlTable;
            if (table == null)
                return null;
            var stored = new HtableValue.HtableItem();
            foreach (FlItem row in table.YhfyList)
                stored.YhfyList.Add(row);
            return stored;
        }

        /// <summary>The value in the form of the template given (the value itself).</summary>
        public static object JsonAnonymouTypeFormat(this object value, object template)
        {
            return value;
        }

        /// <summary>The texts as JSON, or the template's when there are none.</summary>
        public static string JsonAnonymouTypeFormat(this IEnumerable<string> values, string[] template)
        {
            List<string> list = values.ToList();
            return JsonConvert.SerializeObject(list.Count == 0 ? template.ToList() : list);
        }

        /// <summary>The address split into host and port ("a:1" gives a and 1).</summary>
        public static Tuple<string, string> UrlSplit(this string address)
        {
            address = address ?? "";
            int colon = address.LastIndexOf(':');
            return colon < 0 ? Tuple.Create(address, "") : Tuple.Create(address.Substring(0, colon), address.Substring(colon + 1));
        }

        /// <summary>Shows the text to the user (nothing when it is empty).</summary>
        public static void CxShow(this string text)
        {
            if (!string.IsNullOrEmpty(text))
                CxMsg.Info(text);
        }

        /// <summary>The item's value of the name as a number, or the default.</summary>
        public static double DecTryGetValue(this XmItem item, string name, double defaultValue)
        {
            return item == null ? defaultValue : item[name].Double(defaultValue);
        }

        /// <summary>The value as a T, or the default given.</summary>
        public static T TryGet<T>(this object value, T defaultValue) where T : class
        {
            return value as T ?? defaultValue;
        }

        /// <summary>Puts the pairs into the dictionary (overwrite: a key there takes the new value).</summary>
        public static void AddRange<TKey, TValue>(this Dictionary<TKey, TValue> dictionary, IEnumerable<KeyValuePair<TKey, TValue>> pairs, bool overwrite)
        {
            foreach (KeyValuePair<TKey, TValue> pair in pairs)
                if (overwrite || !dictionary.ContainsKey(pair.Key))
                    dictionary[pair.Key] = pair.Value;
        }

        /// <summary>A copy of the list.</summary>
        public static List<T> Memento<T>(this List<T> list)
        {
            return list.ToList();
        }

        /// <summary>
        /// The root and the nodes under it, level by level, that pass the filter (a node that
        /// does not pass is not gone into).
        /// </summary>
        public static IEnumerable<T> SearchWithBfs<T>(this T root, Func<T, IEnumerable<T>> children, Func<T, bool> filter = null)
        {
            var pending = new Queue<T>();
            pending.Enqueue(root);
            while (pending.Count > 0)
            {
                T node = pending.Dequeue();
                if (filter != null && !filter(node))
                    continue;
                yield return node;
                foreach (T child in children(node) ?? Enumerable.Empty<T>())
                    pending.Enqueue(child);
            }
        }

        /// <summary>
        /// The catalog's items and the items under them, level by level, that pass the filter.
        /// </summary>
        public static IEnumerable<XmItem> SearchWithBfs(this GcCatalog root, Func<XmItem, IEnumerable<XmItem>> children, Func<XmItem, bool> filter = null)
        {
            var pending = new Queue<XmItem>(root.XmItems == null ? Enumerable.Empty<XmItem>() : root.XmItems.Cast<XmItem>());
            while (pending.Count > 0)
            {
                XmItem node = pending.Dequeue();
                if (filter != null && !filter(node))
                    continue;
                yield return node;
                foreach (XmItem child in children(node) ?? Enumerable.Empty<XmItem>())
                    pending.Enqueue(child);
            }
        }

        /// <summary>
        /// Runs the file step on the entry (a file that cannot be reached is skipped); the scope
        /// returned ends it.
        /// </summary>
        public static IDisposable Open<T>(this T entry, Action<T> step)
        {
            try
            {
                step(entry);
            }
            catch (IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
            catch (ArgumentException)
            {
            }
            return new MemoryStream();
        }

        /// <summary>
        /// The nodes the source gives under the root, each with the setting the function finds
        /// for it.
        /// </summary>
        public static IEnumerable<TreeNodeInfo> GetChildren(this int root, Func<IEnumerable<TreeNodeInfo>> source, Func<TreeNodeInfo, GcPropValueItem> setting)
        {
            var nodes = new List<TreeNodeInfo>();
            foreach (TreeNodeInfo node in source() ?? Enumerable.Empty<TreeNodeInfo>())
            {
                if (node.ExternalProperty != null)
                {
                    GcPropValueItem found = setting(node);
                    if (found != null && node.ExternalProperty.Title == null)
                        node.ExternalProperty.Title = found.Sid;
                }
                nodes.Add(node);
            }
            return nodes;
        }
    }
}

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using RaldaZa.Framework.Core;

namespace RaldaZa.QD2013.Model
{
    [Serializable]
    public class GcKeyValueList<T> : ElementList<T>, IGcKeyValueList where T : GcKeyValue, new()
    {
        public GcKeyValueList()
        {
        }

        public GcKeyValueList(object owner)
            : base(owner)
        {
        }

        /// <summary>
        /// Adds the item under the given key (stored in its Key).
        /// </summary>
        public void Add(string key, T item)
        {
            item.Key = key;
            this.Add(item);
        }

        /// <summary>
        /// True when an item with this Key is in the list (exact, case-sensitive match).
        /// </summary>
        public bool ContainsKey(string key)
        {
            return this.Any(p => p.Key == key);
        }

        public T GetItemByName(string name)
        {
            // The name match is exact and case-sensitive. If names repeat, the first entry wins.
            return this.FirstOrDefault(p => p.MC == name);
        }

        /// <summary>
        /// defaultRet is returned only when the name is absent. A successful removal always returns
        /// true.
        /// </summary>
        public bool RemoveItem(string name, bool defaultRet = false)
        {
            T item = GetItemByName(name);
            if (item == null)
                return defaultRet;
            this.Remove(item);
            return true;
        }

        public bool GetValueAsString(string name, out string newvalue)
        {
            T item = GetItemByName(name);
            if (item == null)
            {
                newvalue = null;
                return false;
            }
            newvalue = item.Value;
            return true;
        }

        public bool GetValueAs<TValue>(string name, out TValue newvalue)
        {
            string str;
            // A missing entry, a null value, or a format, cast or overflow failure all give false
            // and default(TValue).
            if (GetValueAsString(name, out str) && str != null)
            {
                try
                {
                    newvalue = (TValue)Convert.ChangeType(str, typeof(TValue), CultureInfo.InvariantCulture);
                    return true;
                }
                catch (FormatException)
                {
                }
                catch (InvalidCastException)
                {
                }
                catch (OverflowException)
                {
                }
            }
            newvalue = default(TValue);
            return false;
        }

        public TValue GetValueAs<TValue>(string name, TValue defValue)
        {
            TValue ret;
            if (GetValueAs(name, out ret))
                return ret;
            return defValue;
        }

        /// <summary>
        /// Whether these values meet the match expression exp (KvMatch); a rule naming no value
        /// counts as defalut.
        /// </summary>
        public bool RealMatch(string exp, bool defalut)
        {
            return KvMatch.New(exp).IsMatch(this, defalut);
        }

        public void SetValueAs<TValue>(string name, TValue value)
        {
            // Creates the entry when it is missing. Values are written in invariant culture so
            // GetValueAs reads them back, for example 1.5 stored as "1.5".
            T item = GetItemByName(name);
            if (item == null)
            {
                item = new T();
                item.MC = name;
                this.Add(item);
            }
            item.Value = value == null ? null : Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        public string GetValueAsString(string name)
        {
            T item = GetItemByName(name);
            return item == null ? null : item.Value;
        }

        public double GetValueAsFloat(string name)
        {
            T item = GetItemByName(name);
            // A missing name gives 0, the same as an unparsable value.
            return item == null ? 0 : item.ValueAsFloat();
        }

        public bool GetValueAsBool(string name)
        {
            T item = GetItemByName(name);
            return item != null && item.ValueAsBool();
        }

        /// <summary>
        /// 其它费项目合计：match 选中的各参数的数值（ValueAsFloat）之和
        /// </summary>
        public double GetTotalQTFJCXMValue(Func<T, bool> match)
        {
            return this.Where(match).Sum(p => p.ValueAsFloat());
        }

        /// <summary>
        /// The list's items themselves (a copy, so the list may change while it is read).
        /// </summary>
        public List<T> GetOnlyItems()
        {
            return this.Where(p => p != null).ToList();
        }

        /// <summary>
        /// 把 item 上移一位（其原位置报给撤销记录，MementoMonitorVistor）；已在最前或不在本列表中时不动，为假
        /// </summary>
        public bool MoveUp(T item)
        {
            int index = this.IndexOf(item);
            if (index <= 0)
                return false;
            MementoMonitorVistor.Notify(() => new ElementPostionMemento(item));
            this.Remove(item);
            this.Insert(index - 1, item);
            return true;
        }

        /// <summary>
        /// 把 item 下移一位（其原位置报给撤销记录，MementoMonitorVistor）；已在最后或不在本列表中时不动，为假
        /// </summary>
        public bool MoveDown(T item)
        {
            int index = this.IndexOf(item);
            if (index < 0 || index >= this.Count - 1)
                return false;
            MementoMonitorVistor.Notify(() => new ElementPostionMemento(item));
            this.Remove(item);
            this.Insert(index + 1, item);
            return true;
        }

        private readonly Dictionary<string, System.Collections.IList> filters = new Dictionary<string, System.Collections.IList>();

        /// <summary>
        /// A list owned by owner whose filters (Filter, Get) also pick the units of the owning
        /// document; source is the list the items come from (null: none).
        /// </summary>
        public GcKeyValueList(object owner, IEnumerable<T> source)
            : base(owner)
        {
            if (source != null)
                foreach (T item in source)
                    this.Add(item);
        }

        /// <summary>
        /// Keeps under the key the items whose property key has the value (an empty value: those
        /// with none). True when the list has the property.
        /// </summary>
        public bool Filter(string key, string value)
        {
            var prop = typeof(T).GetProperty(key);
            if (prop == null)
                return false;
            filters[key] = this.Where(p => (Convert.ToString(prop.GetValue(p, null)) ?? string.Empty) == (value ?? string.Empty)).ToList();
            return true;
        }

        /// <summary>
        /// Keeps under the key the owning document's units that match. False without a document.
        /// </summary>
        public bool Filter(string key, Func<Dwgc, bool> match)
        {
            Document doc = this.GetOwner() as Document;
            if (doc == null)
                return false;
            filters[key] = doc.Dwgcs.Where(match).ToList();
            return true;
        }

        /// <summary>
        /// The units the last Filter kept under the key, empty when none.
        /// </summary>
        public List<Dwgc> Get(string key)
        {
            System.Collections.IList list;
            return filters.TryGetValue(key, out list) ? list.OfType<Dwgc>().ToList() : new List<Dwgc>();
        }
    }
}

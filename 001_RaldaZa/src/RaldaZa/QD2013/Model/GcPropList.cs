using System;
using System.Collections;
using RaldaZa.Framework.Core;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Key/value list of GcProp entries.
    /// </summary>
    [Serializable]
    public class GcPropList : GcKeyValueList<GcProp>, IBaseStoreInfo
    {
        public GcPropList()
        {
        }

        public GcPropList(Object owner) : base(owner)
        {
        }

        /// <summary>
        /// Each AddProp overload builds a new GcProp, appends it and returns it so the caller can
        /// set more fields.
        /// </summary>
        public GcProp AddProp(string name)
        {
            var add = new GcProp { Name = name };
            Add(add);
            return add;
        }

        public GcProp AddProp(string mc, string value)
        {
            var add = new GcProp { MC = mc, Value = value };
            Add(add);
            return add;
        }

        public GcProp AddProp(string name, string mc, string value)
        {
            var add = new GcProp { Name = name, MC = mc, Value = value };
            Add(add);
            return add;
        }

        //从旧版的哈希表中去读取数据，适应旧的数据格式-->xml是个好东西，下面不适合xml。
        public bool ReadFormXml(string file)
        {
            // The list is cleared before reading, so a file that does not hold a Hashtable returns
            // false and leaves the list empty.
            Clear();
            var hashtable = RaldaZa.Framework.Core.Helper.ReadFromCompressedFile(file) as Hashtable;
            if (hashtable == null)
            {
                return false;
            }
            foreach (DictionaryEntry entry in hashtable)
            {
                var item = entry.Value;
                if (item is string)
                {
                    var value = entry.Value.ToString();
                    // A string with exactly one '@' is read as "mc@value": "m@12" gives Mc "m" and
                    // value "12". Zero or several '@' keep the whole string as the value.
                    var items = value.Split('@');
                    if (items.Length == 2)
                    {
                        var gcprop = new GcProp() {Name = entry.Key.ToString()};
                        gcprop.Value = items[1];
                        gcprop.MC = items[0];
                        Add(gcprop);
                    }
                    else
                    {
                        var gcprop = new GcProp() { Name = entry.Key.ToString() };
                        gcprop.Value = value;
                        Add(gcprop);
                    }
                }
                else if (item != null)
                {
                    // Non-string values are stored through ToString; entries with a null value add
                    // nothing.
                    var gcprop = new GcProp() { Name = entry.Key.ToString() };
                    gcprop.Value = item.ToString();
                    Add(gcprop);
                }
            }
            return true;
        }

        // Plain values the callers read and write; each keeps the value last set.
        public string BBYCZ { get; set; }
        public string FBFX { get; set; }
        public double GCL { get; set; }
        public string JDDW0 { get; set; }
        public long JZTBSY { get; set; }
        public string Value { get; set; }
        public long XESY { get; set; }

        /// <summary>The name of the value list the property list fills.</summary>
        public string ValueListName { get; set; }

        /// <summary>The values kept locally, each for a code of the value list.</summary>
        public System.Collections.Generic.List<GcPropLocalValue> LocalVale { get; } = new System.Collections.Generic.List<GcPropLocalValue>();

        // Walked as one of the catalog's store infos (GcCatalog.ForEachStoreInfo): like
        // BaseStoreInfo, a property list keeps no stored values, so these do nothing.
        void IBaseStoreInfo.Push() { }
        void IBaseStoreInfo.Pop() { }
        void IBaseStoreInfo.Clear() { }
        void IBaseStoreInfo.AssignValue(IBaseStoreInfo info) { }

        /// <summary>
        /// Code of the catalog this one's items belong to (GcCatalog.GetDestCatalog).
        /// </summary>
        public string DestDir { get; set; }
        /// <summary>
        /// 项目特征 of the catalog, handed to the template engine.
        /// </summary>
        public string XMTZ { get; set; }
        /// <summary>
        /// 计算规费项目: whether the fee items are calculated (GcCatalog.GetDwsl).
        /// </summary>
        public ConfirmedStatus JSGFXM { get; set; }
        /// <summary>
        /// 结构类型
        /// </summary>
        public string JGLX { get; set; }

        /// <summary>
        /// 规费项目 work data carried with the store info; a new, empty one until set.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public GFXMWorkInfo GFXMWorkInfo { get; set; } = new GFXMWorkInfo();

        /// <summary>
        /// 变更费率: the fee-rate choice (GcCatalog.GetFlTable); a new one with no key until set.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public GcPropBgfl BGFL { get; set; } = new GcPropBgfl();
    }

    /// <summary>A value kept for a code of a value list.</summary>
    public class GcPropLocalValue
    {
        public string ValueListCode { get; set; }
        public string Value { get; set; }
    }
}

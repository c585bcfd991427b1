using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// A value a unit project keeps for the centralized pricing (a hash, a check result).
    /// </summary>
    [Serializable]
    public class ValueHolder<T>
    {
        public T Value { get; set; }
    }

    /// <summary>
    /// The result of the centralized-pricing check of a unit project: whether it was checked.
    /// </summary>
    [Serializable]
    public struct CheckResult
    {
        public bool IsChecked { get; set; }

        public static implicit operator CheckResult(bool isChecked)
        {
            return new CheckResult { IsChecked = isChecked };
        }
    }

    /// <summary>
    /// The centralized-pricing settings of a unit project (name=value lines).
    /// </summary>
    [Serializable]
    public class JjConfig : List<string>
    {
        /// <summary>
        /// The value of the first setting whose name matches; empty when none does.
        /// </summary>
        public new string Find(Predicate<string> match)
        {
            foreach (string line in this)
            {
                int eq = line.IndexOf('=');
                string name = eq < 0 ? line : line.Substring(0, eq);
                if (match(name))
                    return eq < 0 ? "" : line.Substring(eq + 1);
            }
            return "";
        }
    }

    /// <summary>
    /// A change record of the index codes (指标变更) of a unit project.
    /// </summary>
    [Serializable]
    public class Bgcz
    {
        public string Bgsj { get; set; }

        /// <summary>The changed index codes, comma-separated ("-": the title changed).</summary>
        public string Zbbh { get; set; }

        public string Gcbh { get; set; }

        public string Gcmc { get; set; }

        public string OldValue { get; set; }

        public string NewValue { get; set; }
    }

    /// <summary>
    /// An index template (指标模板) a unit project keeps.
    /// </summary>
    [Serializable]
    public class ZbMuBan
    {
        public string Name { get; set; }

        /// <summary>The template still exists in the template store.</summary>
        public bool IsExist { get; set; }

        /// <summary>The template as it stands (a copy that is kept when it is dropped).</summary>
        public ZbMuBan Memento()
        {
            return (ZbMuBan)MemberwiseClone();
        }
    }

    /// <summary>
    /// The template data (模板分项) of a unit project: its software items and its fee tables.
    /// </summary>
    public class MbfxData
    {
        private readonly List<SoftWareItem> _softWareData = new List<SoftWareItem>();
        private readonly Dictionary<string, object> _dataMbfxData = new Dictionary<string, object>();

        public List<SoftWareItem> SoftWareData
        {
            get { return _softWareData; }
        }

        /// <summary>
        /// The fee tables of the template by name.
        /// </summary>
        public Dictionary<string, object> GetDataMbfxData()
        {
            return _dataMbfxData;
        }
    }

    /// <summary>
    /// The constant values a unit project's calculations use.
    /// </summary>
    [Serializable]
    public class DwgcConstants
    {
        /// <summary>The expression of a zero amount.</summary>
        public string ZeroDecimal
        {
            get { return "0"; }
        }
    }

    /// <summary>
    /// The sub-part works of a unit project by name (分部).
    /// </summary>
    [Serializable]
    public class DivisionCollection : Dictionary<string, Fxgc>
    {
        /// <summary>
        /// The sub-part works.
        /// </summary>
        public IEnumerable<Fxgc> Each()
        {
            return Values.ToList();
        }
    }

    /// <summary>
    /// The combined bill items (组合清单) of a unit project.
    /// </summary>
    [Serializable]
    public class ZhqdCollection : Collection<XmItem>
    {
    }

    /// <summary>
    /// The state of an element kept so that it can be put back: a catalog's sub-catalogs and
    /// items.
    /// </summary>
    public class ElementSnapshot
    {
        private readonly GcCatalog _catalog;
        private readonly List<GcCatalog> _catalogs;
        private readonly List<XmItem> _items;

        public ElementSnapshot(string id)
        {
            Id = id;
        }

        public ElementSnapshot(GcCatalog catalog)
            : this(catalog.Id)
        {
            _catalog = catalog;
            _catalogs = catalog.Catalogs.ToList();
            _items = catalog.XmItems.ToList();
        }

        public string Id { get; private set; }

        /// <summary>
        /// Puts the catalog's sub-catalogs and items back as they were.
        /// </summary>
        public void Restore()
        {
            if (_catalog == null)
                return;
            _catalog.Catalogs.Clear();
            _catalog.Catalogs.AddRange(_catalogs);
            _catalog.XmItems.Clear();
            foreach (XmItem item in _items)
                _catalog.XmItems.Add(item);
        }
    }

    /// <summary>
    /// An entry of the project information (工程信息) of a unit project.
    /// </summary>
    [Serializable]
    public class GcxxItem
    {
        public string Mc { get; set; }

        public string Urlid { get; set; }

        public string Gcnr { get; set; }
    }

    /// <summary>
    /// A summary row of the fee items (费用项汇总) of a unit project.
    /// </summary>
    [Serializable]
    public class FyxHzItem
    {
        private readonly Dictionary<string, string> _values = new Dictionary<string, string>();
        private readonly List<XmItem> _childXmItem = new List<XmItem>();

        /// <summary>The row's value of the name (BH, ...); empty when not set.</summary>
        public string MO(string name)
        {
            string value;
            return _values.TryGetValue(name, out value) ? value : "";
        }

        public void SetMO(string name, string value)
        {
            _values[name] = value;
        }

        public List<XmItem> ChildXmItem
        {
            get { return _childXmItem; }
        }

        public int Songindex { get; set; }
    }

    /// <summary>
    /// A fee code of the fee lists the centralized pricing knows (Gjbh).
    /// </summary>
    public class GjItem
    {
        public string Gjbh { get; set; }
    }
}

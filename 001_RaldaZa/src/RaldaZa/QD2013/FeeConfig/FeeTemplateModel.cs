/*
 * Holds the fee-setting model. A FeeTemplate gathers the fee lists (FyList) of a set of fee tables
 * and reaches every rate array (FlArray) through them, followed by the arrays that no fee owns.
 * Each FlArray finds its owning fee through its Parent list and takes its default name from that
 * fee's code. It can push a rate from Args into all its rows and into the fee. FeeStaticInfo keeps
 * ordered category/key/value entries and returns one category as FeeStaticValues, whose text is
 * its first value. CreateMemento snapshots the lists and, through FyItemState, each fee with its
 * sub-fees, so undo rebuilds them in the saved order with the same item objects.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 费率数组：一个费用的费率行（取费设置页）。Parent 为所属的费率列表（FlList）。
    /// </summary>
    public class FlArray
    {
        /// <summary>
        /// Null means the array has no name of its own: Name then falls back to the owner fee's
        /// code, so assigning null restores that fallback.
        /// </summary>
        private string _name;

        public FlArray(object parent)
        {
            Parent = parent;
        }

        /// <summary>
        /// 所属的费率列表
        /// </summary>
        public object Parent { get; set; }

        /// <summary>
        /// 数组所属的费用（费率列表属于费用时）
        /// </summary>
        public FyItem OwnerItem
        {
            get
            {
                // Null when Parent is not an FlList or its owner is not an FyItem, as for arrays
                // kept in OtherArrays; 费用代码 and SetFl both depend on this null.
                var list = Parent as FlList;
                return list == null ? null : list.GetOwner() as FyItem;
            }
        }

        /// <summary>
        /// 费用代码：所属费用的编码
        /// </summary>
        public string 费用代码
        {
            // With no owner this gives the empty string, so an unnamed array without an owner is
            // named by the empty string.
            get { return OwnerItem == null ? "" : OwnerItem.费用代码; }
        }

        /// <summary>
        /// 数组名：设了时为所设，否则为所属费用的编码
        /// </summary>
        public string Name
        {
            get { return _name ?? 费用代码; }
            set { _name = value; }
        }

        /// <summary>
        /// 费用分类（管理费、利润按参数调整后为 "一"）
        /// </summary>
        public string bFl { get; set; }

        /// <summary>
        /// 费率行
        /// </summary>
        public List<FlItem> DataList { get; set; } = new List<FlItem>();

        /// <summary>
        /// 数组记下的附加信息（按类别、键）
        /// </summary>
        public FeeStaticInfo StaticInfo { get; } = new FeeStaticInfo();

        /// <summary>
        /// 费率行的来源（模板的数据）
        /// </summary>
        public List<object> Source { get; } = new List<object>();

        /// <summary>
        /// 按参数设费率：参数有“数组名/费率”时，各费率行与所属费用的费率取其值
        /// </summary>
        public void SetFl(Args args)
        {
            // The Contains check is needed because Args.Get yields 0 for a missing pair; without
            // it every row's rate would be zeroed. Example: after args.Set(Name, "费率", 3.5m), each
            // row gets Fl 3.5 and sfl set to that number's text, then the owner gets FL 3.5.
            if (args == null || !args.Contains(Name, "费率"))
                return;
            decimal fl = args.Get(Name, "费率");
            foreach (var row in DataList)
            {
                row.Fl = (double)fl;
                row.sfl = fl.ToString();
            }
            // Arrays without an owner fee only change their own rows.
            if (OwnerItem != null)
                OwnerItem.FL = (double)fl;
        }
    }

    /// <summary>
    /// 取费设置记下的附加信息：按类别、键存放的值。
    /// </summary>
    public class FeeStaticInfo
    {
        /// <summary>
        /// A flat list rather than a dictionary: it keeps insertion order and allows several values
        /// per category and repeated keys; the key is null for entries added without one.
        /// </summary>
        private readonly List<KeyValuePair<string, KeyValuePair<string, object>>> _entries = new List<KeyValuePair<string, KeyValuePair<string, object>>>();

        /// <summary>
        /// 附加信息的来源（静态数据）
        /// </summary>
        public List<object> Source { get; } = new List<object>();

        public void Add(string category, string key, object value)
        {
            _entries.Add(new KeyValuePair<string, KeyValuePair<string, object>>(category, new KeyValuePair<string, object>(key, value)));
        }

        public void Add(string category, object value)
        {
            Add(category, null, value);
        }

        public void Remove(string category, string key)
        {
            // The key is matched with ==, so Remove(category, null) removes the entries added
            // through Add(category, value).
            _entries.RemoveAll(p => p.Key == category && p.Value.Key == key);
        }

        public void Remove(string category)
        {
            _entries.RemoveAll(p => p.Key == category);
        }

        public bool Contains(string category)
        {
            return _entries.Any(p => p.Key == category);
        }

        public int Count(string category)
        {
            // Counts entries, duplicates included; an unknown category gives 0.
            return _entries.Count(p => p.Key == category);
        }

        /// <summary>
        /// 一类的各值；其文字为第一个值的文字
        /// </summary>
        public FeeStaticValues Get(string category)
        {
            // Values come in insertion order, so the first Add (or the Set value when not
            // appending) decides the text; an unknown category yields an empty collection.
            return new FeeStaticValues(_entries.Where(p => p.Key == category).Select(p => p.Value.Value));
        }

        /// <summary>
        /// 把一类的值设为所给的一个值（append 为真时加在原有之后）
        /// </summary>
        public void Set(string category, object value, bool append)
        {
            // Without append, every entry of the category is dropped first, whatever its key, so
            // the category then holds exactly this one value with a null key.
            if (!append)
                Remove(category);
            Add(category, value);
        }
    }

    /// <summary>
    /// 附加信息一类的值：其文字为第一个值的文字（没有值时为空串）
    /// </summary>
    public class FeeStaticValues : List<object>
    {
        public FeeStaticValues(IEnumerable<object> values) : base(values)
        {
        }

        public override string ToString()
        {
            // A null first value also gives the empty string instead of throwing.
            return Count == 0 || this[0] == null ? "" : this[0].ToString();
        }
    }

    /// <summary>
    /// 取费设置：工程（或单位工程）的各费用表的费用列表，即取费的模板。
    /// </summary>
    public class FeeTemplate : Element, IEnumerable<FyList>
    {
        /// <summary>
        /// Lists are kept in the order given or added; AllArrays and enumeration follow this order.
        /// </summary>
        private readonly List<FyList> _lists = new List<FyList>();

        public FeeTemplate()
        {
        }

        /// <summary>
        /// 由一组费用表：各表的费用列表
        /// </summary>
        public FeeTemplate(IEnumerable<FyTable> tables)
        {
            foreach (var table in tables)
            {
                // A table without a fee list gets a new empty one, so every table appears in
                // _lists and can be found by TableOf.
                if (table.FyItems == null)
                    table.FyItems = new FyList(table);
                _lists.Add(table.FyItems);
                // Field initializers run before the constructor body, so _tables is ready here
                // even though it is declared below.
                _tables[table.FyItems] = table;
            }
        }

        private readonly Dictionary<FyList, FyTable> _tables = new Dictionary<FyList, FyTable>();

        /// <summary>
        /// 列表所属的费用表；不是费用表的列表时为空
        /// </summary>
        public FyTable TableOf(FyList list)
        {
            FyTable table;
            return list != null && _tables.TryGetValue(list, out table) ? table : null;
        }

        public void Add(FyList list)
        {
            // Null and already-present lists are ignored; lists added here have no table, so
            // TableOf returns null for them.
            if (list != null && !_lists.Contains(list))
                _lists.Add(list);
        }

        /// <summary>
        /// 各列表中各费用的费率数组，按列表、费用的次序
        /// </summary>
        public List<FlArray> AllArrays
        {
            // Builds a new list on each read: removing arrays from the result does not change the
            // template, while edits to an array's DataList do.
            get { return _lists.SelectMany(p => p.AllArrays).Concat(OtherArrays).ToList(); }
        }

        /// <summary>
        /// 记下各列表的费用（次序与各值），撤销时放回
        /// </summary>
        public Memento CreateMemento()
        {
            // State is captured now and the action runs only on undo. Example: after a fee is
            // deleted, undo clears and re-adds the lists captured here and puts the same fee
            // object back at its old position.
            var snapshot = _lists.Select(p => new KeyValuePair<FyList, List<FyItemState>>(p, FyItemState.Of(p))).ToList();
            // This is a copy, so lists added after the snapshot are dropped again on undo.
            var lists = _lists.ToList();
            return new Memento(null, () =>
            {
                _lists.Clear();
                _lists.AddRange(lists);
                foreach (var pair in snapshot)
                    FyItemState.Restore(pair.Key, pair.Value);
            });
        }

        /// <summary>
        /// 去掉空的条件：费率行中没有内容的条件
        /// </summary>
        public void ClearEmptyIfCondition()
        {
            // Only blank entries are removed from each row's condition list; the rows themselves
            // stay even when all their conditions go.
            foreach (var array in AllArrays)
                foreach (var row in array.DataList)
                    row.TjList.RemoveAll(string.IsNullOrWhiteSpace);
        }

        /// <summary>
        /// 去掉空的费率行：没有名称、没有费率文字且费率为 0 的行
        /// </summary>
        public void ClearEmptyRateFL()
        {
            // A row goes only when all four are empty or zero; a row that holds nothing but a rate
            // of 0.5 stays.
            foreach (var array in AllArrays)
                array.DataList.RemoveAll(p => string.IsNullOrEmpty(p.Mc) && string.IsNullOrEmpty(p.sName) && string.IsNullOrEmpty(p.sfl) && p.Fl == 0);
        }

        /// <summary>
        /// 模板改过后记入工程：工程标为已修改
        /// </summary>
        public void setConfig()
        {
            // Takes the document of the first list whose owner is an Element with a document; when
            // none is found, nothing is marked.
            var document = _lists.Select(p => p.GetOwner() as Element).Where(p => p != null).Select(p => p.Document).FirstOrDefault(p => p != null);
            if (document != null)
                document.DirtyFlags.Dirty = true;
        }

        public IEnumerator<FyList> GetEnumerator()
        {
            return _lists.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// 不属于费用的费率数组（如"表一"），排在 AllArrays 的各费用的数组之后
        /// </summary>
        public List<FlArray> OtherArrays { get; } = new List<FlArray>();
    }

    /// <summary>
    /// 一个费用记下的值（撤销时放回）：其各值与子费用；金额（HJ）由计算得出，不放回；费率放回其存下的值（FLBL，
    /// 不经 FL 的设置，它把 0 当作保留现有费率，也不经 FLBL 的设置，定额费率 OriFl 不变）
    /// </summary>
    public class FyItemState
    {
        public FyItem Item;
        public string BL, MC, Jsjc, Jsjg, bFl;
        /// <summary>
        /// Read through the extended-property lookup and written back with SetField, which bypasses
        /// the property setters.
        /// </summary>
        public object FLBL;
        public bool Visible, NeedDelete;
        public List<FyItemState> Children;

        public static List<FyItemState> Of(FyList list)
        {
            // ToList copies the list first; sub-fees are captured recursively, with an empty list
            // for a fee that has none.
            return list.ToList().Select(p => new FyItemState
            {
                Item = p, BL = p.BL, MC = p.MC, Jsjc = p.Jsjc, Jsjg = p.Jsjg, bFl = p.bFl, FLBL = p.GetExtPropValue("FLBL"),
                Visible = p.Visible, NeedDelete = p.NeedDelete,
                Children = p.HasFyItems() ? Of(p.FyItems) : new List<FyItemState>(),
            }).ToList();
        }

        public static void Restore(FyList list, List<FyItemState> states)
        {
            // The same item objects are re-added, so references held elsewhere stay valid; items
            // added after the snapshot disappear.
            list.Clear();
            foreach (var state in states)
            {
                list.Add(state.Item);
                var p = state.Item;
                p.BL = state.BL; p.MC = state.MC; p.Jsjc = state.Jsjc; p.Jsjg = state.Jsjg; p.bFl = state.bFl; p.SetField("FLBL", state.FLBL);
                p.Visible = state.Visible; p.NeedDelete = state.NeedDelete;
                // Also recurses when the snapshot had no children but the fee has sub-fees now, so
                // sub-fees added later are cleared.
                if (state.Children.Count > 0 || p.HasFyItems())
                    Restore(p.FyItems, state.Children);
            }
        }
    }

    /// <summary>
    /// 取费参数：按（类别, 名称）记下的数；没有记下的为 0。
    /// </summary>
    public class Args
    {
        private readonly Dictionary<string, decimal> _values = new Dictionary<string, decimal>();

        private static string Key(string category, string name)
        {
            // The separator keeps distinct pairs apart: without it, ("ab","c") and ("a","bc")
            // would share the key "abc".
            return category + "\u0001" + name;
        }

        public decimal Get(string category, string name)
        {
            decimal value;
            // A missing pair reads as 0, which cannot be told apart from a stored 0; Contains
            // tells them apart.
            return _values.TryGetValue(Key(category, name), out value) ? value : 0m;
        }

        public bool Contains(string category, string name)
        {
            return _values.ContainsKey(Key(category, name));
        }

        public void Set(string category, string name, decimal value)
        {
            // Overwrites any earlier value for the pair.
            _values[Key(category, name)] = value;
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 费率表
    /// </summary>
	[Serializable()]
    public sealed class FlTable : Element
    {
        #region 字段
        private FlList m_FlItems;
        #endregion

        #region 属性

        /// <summary>
        /// 费率项
        /// </summary>
        public FlList FlItems
        {
            get
            {
                return m_FlItems;
            }
            set
            {
                m_FlItems = value;
            }
        }

        #endregion

        #region 构造函数

        public FlTable() { }

        public FlTable(object owner) : base(owner) { }

        #endregion

        #region 方法

        /// <summary>
        /// 根据费用名称和工程类别（QFLB ）取规费值
        /// </summary>
        /// <param name="name">费用名称</param>
        /// <param name="param">工程类别（QFLB ）</param>
        /// <param name="gclb">工程类别</param>
        /// <returns></returns>
        public double GetXtFl(string name, IQfParam param, string gclb = null)
        {
            var fyList = this.FlItems;

            // Tries param.GetQfLb(name) first, then the GcType of the QflbItem matching param. Returns -1
            // when neither finds an item, so callers must tell -1 apart from a real rate.
            var fyItem = this.GetFyItemByQflb(fyList, name, param.GetQfLb(name));

            if (fyItem == null)
            {
                var qflbList = this.GetEleList<QflbItem>(XmlNodeConst.CP_QFLB);
                var qflbtem = qflbList.FindQflbItem(param);

                if (qflbtem != null)
                {
                    fyItem = this.GetFyItemByQflb(fyList, name, qflbtem.GcType.ToString());
                }
            }

            if (fyItem != null)
            {
                return fyItem.Fl;
            }

            return -1;
        }

        /// <summary>
        /// 根据中文名名称和工程类别（QFLB ）获取费率项
        /// </summary>
        /// <param name="fyList">费率表Itemlist</param>
        /// <param name="name">中文名名称</param>
        /// <param name="qflb">工程类别（QFLB ）</param>
        /// <returns></returns>
        private FlItem GetFyItemByQflb(ElementList<FlItem> fyList, string name, string qflb)
        {
            // Without ZF2017 the category must match exactly. With ZF2017, some categories also
            // accept related codes.
            if (!GlobalVars.Instance.ZF2017)
            {
                return fyList.FirstOrDefault(p => { return p.Zwmc == name && p.QFLB == qflb; });
            }

            FlItem item = null;

            // For example, in ZF2017 mode a request for "2" also accepts items stored as "02" or
            // "03", while "02" accepts "2" or "02". The first item in list order wins, so the
            // order of FlItems decides between several matches.
            switch (qflb)
            {
                case "0":
                    //建筑工程
                    item = fyList.FirstOrDefault(p => { return p.Zwmc == name && (p.QFLB == "0" || p.QFLB == "00" || p.QFLB == "06"); });
                    break;
                case "2":
                case "3":
                    //单独装饰; 3---单独安装
                    item = fyList.FirstOrDefault(p => { return p.Zwmc == name && (p.QFLB == qflb || p.QFLB == "02" || p.QFLB == "03"); });
                    break;
                case "02":
                    //建筑装饰
                    item = fyList.FirstOrDefault(p => { return p.Zwmc == name && (p.QFLB == "2" || p.QFLB == "02"); });
                    break;
                case "03":
                    //市政安装
                    item = fyList.FirstOrDefault(p => { return p.Zwmc == name && (p.QFLB == "3" || p.QFLB == "03" || p.QFLB == "04"); });
                    break;
                default:
                    //无限制
                    item = fyList.FirstOrDefault(p => { return p.Zwmc == name && p.QFLB == qflb; });
                    break;
            }

            return item;
        }

        /// <summary>
        /// This is the reverse of GetXtFl: the QflbItem lookup is used only when ZF2017 is off, and
        /// null is returned if no QflbItem matches.
        /// </summary>
        private FlItem GetFyItemByQflb(ElementList<FlItem> fyList, string name, IQfParam param)
        {
            if (!GlobalVars.Instance.ZF2017)
            {
                var qflbList = this.GetEleList<QflbItem>(XmlNodeConst.CP_QFLB);
                var item = qflbList.FindQflbItem(param);

                if (item != null)
                {
                    return this.GetFyItemByQflb(fyList, name, item.GcType.ToString());
                }

                return null;
            }

            return this.GetFyItemByQflb(fyList, name, param.GetQfLb(name));
        }

        /// <summary>
        /// 根据中文名名称取费率项
        /// </summary>
        /// <param name="name">中文名名称</param>
        /// <returns></returns>
        public FlItem GetFlItem(string name)
        {
            return GetFlItemByName(name);
        }

        /// <summary>
        /// 根据名称获取费率项
        /// </summary>
        /// <param name="name">规费名称</param>
        /// <returns></returns>
        public FlItem GetFlItemByName(string name)
        {
            // Restores default elements before reading. The name-only lookup ignores category and
            // returns the first item with that Zwmc, or null when FlItems is null.
            this.TryRestoreElements();   //加载默认值

            if (this.FlItems == null)
            {
                return null;
            }

            return this.FlItems.FindItem(name);
        }

        /// <summary>
        /// 根据名称设置费率
        /// </summary>
        /// <param name="name">规费名称</param>
        /// <param name="qflb">工程类别</param>
        /// <param name="fl">费率</param>
        /// <returns></returns>
        public bool SetFl(string name, string qflb, double fl)
        {
            this.TryRestoreElements();   //加载默认值   

            // Only the first item with this name is changed; qflb plays no part in choosing it.
            var tmp = this.GetFlItem(name);

            if (tmp == null)
            {
                return false;
            }

            tmp.Fl = fl;
            return true;
        }

        /// <summary>
        /// 根据名称获取费率项
        /// </summary>
        /// <param name="name">规费名称</param>
        /// <param name="qflb">工程类别 用于2个红线人工费报价</param>
        /// <returns></returns>
        public FlItem GetFlItem(string name, string qflb)
        {
            this.TryRestoreElements();   //加载默认值                     
            
            // Unlike the name-only overload, this goes through the shared CommonQueryer rather
            // than FlItems.
            return GlobalVars.Instance.CommonQueryer.GetFlItemByName(name, qflb);
        }

        public FlItem GetFlItem(string name, IQfParam param)
        {
            this.TryRestoreElements();   //加载默认值                     

            return GlobalVars.Instance.CommonQueryer.GetFlItemByName(name, param);
        }

        public bool GetFl(string name, string qflb, ref double fl)
        {
            this.TryRestoreElements();   //加载默认值      

            var tmp = this.GetFlItem(name, qflb);

            if (tmp == null)
            {
                return false;
            }

            fl = tmp.Fl;

            return true;
        }

        public bool GetFl(string name, IQfParam param, ref double fl)
        {
            this.TryRestoreElements();   //加载默认值      

            var tmp = this.GetFlItem(name, param);

            if (tmp == null)
            {
                return false;
            }

            // The item found through param only supplies its QFLB. The rate itself comes from the
            // name-and-category lookup, not directly from tmp.
            return this.GetFl(name, tmp.QFLB, ref fl);
        }

        public override IElementList GetChildElementList(bool isNew = false)
        {
            // Created on demand, so callers always get a list owned by this table.
            if (this.m_FlItems == null)
            {
                this.m_FlItems = new FlList(this);
            }

            // isNew swaps in an empty list. The old list is emptied after the field is replaced,
            // so any caller still holding it sees no items.
            if(isNew)
            {
                var old = m_FlItems;
                this.m_FlItems = new FlList(this);
                old.Clear();
            }

            return m_FlItems;
        }

        public void ResetXtfl(IEnumerable<string> blList)
        {
            this.TryRestoreElements();   //加载默认值

            // First pass: collect every item with a system rate (XtFl not 0), and clear the rate of
            // those whose QFLB is not in blList.
            var tmp = new List<FlItem>();

            foreach (var flItem in m_FlItems)
            {
                if (flItem.XtFl != 0)
                {
                    tmp.Add(flItem);

                    if (!blList.Contains(flItem.QFLB))
                    {
                        flItem.XtFl = 0;
                    }
                }
            }

            // Second pass: for each listed category, take the first previously flagged item of
            // that category. Its system rate is set again on the first item sharing its category
            // and name. Categories with no flagged item are skipped.
            foreach (var item in blList)
            {
                var fl = tmp.FirstOrDefault(p => p.QFLB == item);

                if (fl == null)
                {
                    continue;
                }

                var fl2 = m_FlItems.FirstOrDefault(p => p.QFLB == item && p.Zwmc == fl.Zwmc);

                if (fl2 == null)
                {
                    continue;
                }

                fl2.XtFl = fl.XtFl;
            }
        }
        #endregion

        // Plain values the callers read and write; each keeps the value last set.
        public bool HasLoopList { get; set; }
        public long Mbid0 { get; set; }
        public NumericDataSourceKind DataSourceKind { get; set; }

        [NonSerialized]
        private Dictionary<string, System.Collections.IList> _eleLists;

        /// <summary>
        /// 本表另存的元素列表（如取费类别 XmlNodeConst.CP_QFLB），按节点名；第一次取用时为空表
        /// </summary>
        public List<T> GetEleList<T>(string nodeName)
        {
            if (_eleLists == null)
                _eleLists = new Dictionary<string, System.Collections.IList>();
            System.Collections.IList list;
            if (!_eleLists.TryGetValue(nodeName, out list))
            {
                list = new List<T>();
                _eleLists[nodeName] = list;
            }
            return (List<T>)list;
        }

        /// <summary>
        /// 备好费率项列表（没有时建一张空表）；有费率项时为 true
        /// </summary>
        public bool TryRestoreElements()
        {
            GetChildElementList();
            return m_FlItems.Count > 0;
        }

        /// <summary>
        /// 费率项（顶层），没有时为空
        /// </summary>
        public IEnumerable<FlItem> ChildElements
        {
            get { return (IEnumerable<FlItem>)m_FlItems ?? new FlItem[0]; }
        }

        [NonSerialized]
        private Func<IEnumerable<FlMemento>> _getMemento;

        /// <summary>
        /// 取本表各费率项的记录；定额取费表（FyDeTable.ResetFlTable）可换上自己的，默认为每一顶层费率项的 GetMemento
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Func<IEnumerable<FlMemento>> GetMemento
        {
            get { return _getMemento ?? (() => ChildElements.Select(p => p.GetMemento()).ToList()); }
            set { _getMemento = value; }
        }

        /// <summary>
        /// The fee-rate table for a rate use (GcProp BGFL.SYX.SY): a catalog holds one fee-rate
        /// table, so it serves every rate use.
        /// </summary>
        public FlTable GetFl(long sy)
        {
            return this;
        }

        #region 取费设置（费率表的数组）
        /// <summary>
        /// 费率表的费率数组：其费率项作一个数组
        /// </summary>
        public List<FlArray> AllArrays
        {
            get
            {
                TryRestoreElements();
                if (_arrays == null)
                    _arrays = new List<FlArray> { new FlArray(m_FlItems) };
                _arrays[0].DataList.Clear();
                _arrays[0].DataList.AddRange(m_FlItems);
                return _arrays;
            }
        }

        [NonSerialized]
        private List<FlArray> _arrays;

        /// <summary>
        /// 费率明细（规费等页所示）：费率表的各费率项
        /// </summary>
        public List<FlItem> GetDetailsWf()
        {
            TryRestoreElements();
            return m_FlItems.ToList();
        }

        /// <summary>
        /// 重算费率项：各行（及其明细行）的金额为单价 × 费率 %（费率文字为 "0" 时即单价）
        /// </summary>
        public void Calc()
        {
            foreach (var row in GetDetailsWf())
                CalcRow(row);
        }

        /// <summary>
        /// 全部重算（含各明细行）
        /// </summary>
        public void CalcWholeAll()
        {
            foreach (var row in GetDetailsWf())
            {
                foreach (var detail in row.DataList)
                    CalcRow(detail);
                CalcRow(row);
            }
        }

        private static void CalcRow(FlItem row)
        {
            decimal fl = row.sfl == null ? (decimal)row.Fl : row.ConvertFl(row.sfl);
            row.Je = row.sfl == "0" ? row.UnitPrice : Math.Round(row.UnitPrice * fl / 100, 2);
        }
        #endregion

        #region 集中组价 (centralized pricing)

        /// <summary>
        /// A fee table of the owner with the name given.
        /// </summary>
        public FlTable(object owner, string name) : base(owner)
        {
            this.Name = name;
        }

        /// <summary>
        /// The fee rows of the table (its fee items).
        /// </summary>
        public FlList YhfyList
        {
            get { return m_FlItems ?? (m_FlItems = new FlList(this)); }
            set { m_FlItems = value; }
        }

        [NonSerialized]
        private XhFlList m_XhfyList;

        /// <summary>
        /// The loop fee rows of the table.
        /// </summary>
        public XhFlList XhfyList
        {
            get { return m_XhfyList ?? (m_XhfyList = new XhFlList()); }
            set { m_XhfyList = value; }
        }

        /// <summary>
        /// Runs the action over the table's fee rows and then its loop fee rows.
        /// </summary>
        public void Each(Action<FlList> action)
        {
            action(YhfyList);
            action(XhfyList);
        }

        /// <summary>
        /// The fee plan (费用方案) of the table.
        /// </summary>
        public string Fxfaj { get; set; }

        #endregion
    }

    [Serializable()]
    public class FlList : ElementList<FlItem>
    {
        public FlList() { }

        public FlList(object owner) : base(owner) { }

        /// <summary>
        /// 根据中文名名称取费率项
        /// </summary>
        /// <param name="name">中文名名称</param>
        /// <returns></returns>
        public FlItem FindItem(string name)
        {
            return this.FirstOrDefault(p => p.Zwmc == name);
        }

        /// <summary>
        /// 根据中文名名称和分部名称取费率项
        /// </summary>
        /// <param name="name">中文名名称</param>
        /// <param name="lb">分部名称</param>
        /// <returns></returns>
        public FlItem FindItem(string name, string lb)
        {
            return this.FirstOrDefault(p => (p.Zwmc == name) && (p.FL_LB == lb));
        }

        public FlItem FindItem2(string name, string lb)
        {
            // An exact FL_LB match is preferred over the looser match below.
            var item = this.FirstOrDefault(p => (p.Zwmc == name) && (p.FL_LB == lb));

            if(item != null)
            {
                return item;
            }

            // Fallback: accept an item marked "全部" or one whose FL_LB contains lb, e.g. lb "A"
            // matches FL_LB "A,B".
            return this.FirstOrDefault(p => p.Zwmc == name && (p.FL_LB == "全部" || p.FL_LB.Contains(lb)));
        }

        #region 取费设置（费率数组）
        [NonSerialized]
        private List<FlArray> _allArrays;

        /// <summary>
        /// 费率数组：属于一个费用的列表第一次取用时有一个数组（该费用的费率行），否则为空
        /// </summary>
        public List<FlArray> AllArrays
        {
            get
            {
                if (_allArrays == null)
                {
                    _allArrays = new List<FlArray>();
                    if (GetOwner() is FyItem)
                        _allArrays.Add(new FlArray(this));
                }
                return _allArrays;
            }
        }

        /// <summary>
        /// 送审、审定、设计、投标的工程量（文字）
        /// </summary>
        public string SrcVolume { get; set; }
        public string EstimateVolume { get; set; }
        public string DesignVolume { get; set; }
        public string BidVolume { get; set; }

        /// <summary>
        /// 费用的金额（写入的值与其工程量下的值）
        /// </summary>
        public object WJe { get; set; }
        public object RJe { get; set; }

        /// <summary>
        /// 由一行费率行起重算：该行及其后各行的金额为单价 × 费率 %（费率文字为 "0" 时即单价），所属费用的合价为各行之和
        /// </summary>
        public void call_calculation(FlItem from)
        {
            var rows = AllArrays.SelectMany(p => p.DataList).ToList();
            int start = Math.Max(0, rows.IndexOf(from));
            for (int i = start; i < rows.Count; i++)
            {
                var row = rows[i];
                if (row == from && row.Je != null && row.UnitPrice == 0)
                    continue;
                row.Je = row.sfl == "0" ? row.UnitPrice : Math.Round(row.UnitPrice * row.ConvertFl(row.sfl ?? row.Fl.ToString()) / 100, 2);
            }
            var owner = GetOwner() as FyItem;
            if (owner != null)
                owner.HJ = rows.Sum(p => FlItem.ToNumber(p.Je));
        }

        /// <summary>
        /// 按费用分类设比例：与该费用同分类的费率行中第一行的费率即其费率
        /// </summary>
        public void SetBl(FyItem fyItem)
        {
            var row = this.FirstOrDefault(p => p.费用分类 == fyItem.费用分类 || p.费用分类 == fyItem.bFl);
            if (row != null)
                fyItem.FL = row.Fl;
        }

        /// <summary>
        /// 按费用分类设不计税的比例：同 SetBl，费率为该行的系统费率（未设时为其费率）
        /// </summary>
        public void set_bfl_bl(FyItem fyItem)
        {
            var row = this.FirstOrDefault(p => p.费用分类 == fyItem.费用分类 || p.费用分类 == fyItem.bFl);
            if (row != null)
                fyItem.FL = row.XtFl != 0 ? row.XtFl : row.Fl;
        }

        /// <summary>
        /// 收入另一列表的费率行
        /// </summary>
        public void Add(FlList list)
        {
            if (list == null || list == this)
                return;
            foreach (var item in list.ToList())
                base.Add(item);
        }
        #endregion

        /// <summary>
        /// The rows of the list as text (name and rate of each), to compare two lists by.
        /// </summary>
        public string Value
        {
            get { return string.Join(";", this.Select(p => p.Mc + "=" + p.Fl)); }
        }

        #region 管理费管理的费率值
        /// <summary>
        /// 项目费率（名为 xmfl 的费率行）
        /// </summary>
        public FlValueItem xmfl { get { return new FlValueItem(this, "xmfl", "项目费率"); } }

        /// <summary>
        /// 工程费率（gcfl）
        /// </summary>
        public FlValueItem gcfl { get { return new FlValueItem(this, "gcfl", "工程费率"); } }

        /// <summary>
        /// 材料调差费率（cldcfl）
        /// </summary>
        public FlValueItem cldcfl { get { return new FlValueItem(this, "cldcfl", "材料调差费率"); } }

        /// <summary>
        /// 全局的甲供材料费率（jgclfl）；没有该行时为空
        /// </summary>
        public FlOptionalValueItem jgclfl { get { return new FlOptionalValueItem(this, "jgclfl", "甲供材料费率"); } }

        /// <summary>
        /// 取费依据（计价文件）的费率（gclType）
        /// </summary>
        public FlValueItem gclType { get { return new FlValueItem(this, "gclType", "取费依据"); } }
        #endregion
        /// <summary>
        /// The item with that name (null when there is none).
        /// </summary>
        public FlItem FindItemByname(string name)
        {
            return this.FirstOrDefault(p => p.Name == name);
        }

        /// <summary>
        /// The item with that name (null when there is none).
        /// </summary>
        public FlItem LookupItemByKey(string key)
        {
            return this.FindItemByname(key);
        }

        /// <summary>
        /// The items by name (the first of each name).
        /// </summary>
        public Dictionary<string, FlItem> byname
        {
            get { return this.Where(p => p.Name != null).GroupBy(p => p.Name).ToDictionary(g => g.Key, g => g.First()); }
        }
    }
}

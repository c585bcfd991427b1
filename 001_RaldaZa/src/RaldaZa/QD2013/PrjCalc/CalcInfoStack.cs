/*
 * Keeps named double values for a cost calculation, along with the chain of objects being
 * calculated. CalcedInfo holds a flat list of name/value items, found by linear name search, and
 * groups of items filed under an ident and a flag type. Values enter mainly through AddValue,
 * which rounds non-integers by a scale. They leave through the Find methods, a reflection fallback
 * or fee-table statistics. CalcInfoStack wraps one CalcedInfo as its working cache: PopInfo moves
 * a filtered, scaled copy onto an internal stack and trims the cache, and PushInfo pops that copy
 * back, so the two are called in pairs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.Model;
using HlProject.EpUtils;

namespace RaldaZa.QD2013.PrjCalc
{
    //计算环境变量集
    public sealed class CalcedInfo : ICalcedInfo, IDisposable
    {
        /// <summary>
        /// Both lists exist from construction, so members use them without null checks until
        /// Dispose runs.
        /// </summary>
        public CalcedInfo()
        {
            Init();
        }
        public void Dispose()
        {
            // UnInit clears and drops both lists, so any later call that walks the items or groups
            // throws NullReferenceException.
            UnInit();
        }

        // 当前使用缓冲表
        public const int CvarlxNormal = 0;
        /// <summary>
        /// Groups hold item lists filed under an ident and an InfosGroupType flag value. A lookup
        /// matches a group when the ident is equal and the flag sets share a bit, so one ident may
        /// hold several groups of disjoint types.
        /// </summary>
        private InfoGroupList _groupItems = null;
        /// <summary>
        /// The current flat list of values. Lookup is a linear scan by exact name, so when a name
        /// occurs more than once the earliest entry wins.
        /// </summary>
        private InfoItemList _infoItems = null;
        /// <summary>
        /// Both lists are handed out directly, not copied, so callers can change them.
        /// </summary>
        public InfoItemList InfoItems { get { return _infoItems; } }
        public List<InfoGroup> GroupItems { get { return _groupItems; } }

        /// <summary>
        /// Lists are only created when still null, so a repeated Init keeps existing contents.
        /// </summary>
        private void Init()
        {
            if (_infoItems == null)
            {
                _infoItems = new InfoItemList();
            }
            if (_groupItems == null)
            {
                _groupItems = new InfoGroupList();
            }
        }

        private void UnInit()
        {
            if (_infoItems != null)
            {
                _infoItems.Clear();
                _infoItems = null;
            }
            if (_groupItems != null)
            {
                _groupItems.Clear();
                _groupItems = null;
            }
        }

        public IEnumerable<IInfoItem> GetInfoItems()
        {
            return InfoItems;
        }

        public IEnumerable<IInfoGroup> GetGroups()
        {
            return _groupItems;
        }

        //添加WS
        public void AddValue(string name, double value)
        {
            // FindOrCreate returns null for names XxjUtils.IsVarName rejects, and such values are
            // dropped without notice.
            InfoItem item = FindOrCreate(name);
            if (item != null)
            {
                // A whole number is stored as is, and ObjTag and P1 are reset to 0. Otherwise the
                // scale from XxjUtils.GetValueScale picks the decimal count. A scale of 0.01 gives
                // Math.Log(100)/Math.Log(10) = 2, so FormatWs(value, 2) is stored. That branch
                // leaves ObjTag and P1 untouched.
                if (((double)((int)value)) == value)
                {
                    item.Value = value;
                    item.ObjTag = 0;
                    item.P1 = 0;
                }
                else
                {
                    double d = XxjUtils.GetValueScale(value);
                    // A scale below 1E-08 would call for more than eight decimals, so the value is
                    // kept unrounded.
                    if (d < 1E-08)
                    {
                        item.Value = value;
                        item.ObjTag = 0;
                        item.P1 = 0;
                    }
                    else
                    {
                        item.Value = XxjUtils.FormatWs(value, (int)Math.Round(Math.Log(1.0 / d) / Math.Log(10), 0));
                    }
                }
            }
        }

        /// <summary>
        /// Changes only an existing item and returns false instead of creating one, unlike
        /// AddValue.
        /// </summary>
        public bool ChangeVarValueInCurList(string name, double newValue)
        {
            InfoItem ItemIni = FindItem(name);
            if (ItemIni != null)
            {
                ItemIni.Value = newValue;
                return true;
            }
            return false;
        }

        public bool ResetCalcInfoByCllb(string cllb, double newValue)
        {
            // The category text gets the suffix "_Value"; FindCalcedValueByName reads the same
            // key.
            return ChangeVarValueInCurList(cllb + "_Value", newValue);
        }

        public void ClearIdents(InfosGroupType aGroupType = InfosGroupType.All)
        {
            // Clear first drops the items whose Lx is not CvarlxNormal. Then every group whose
            // type shares a flag with aGroupType has its items appended, possibly as second
            // entries under names already present.
            Clear();
            foreach (InfoGroup p in _groupItems.FindAll(delegate (InfoGroup g)
            {
                return (g.InfoGroupType & aGroupType) != InfosGroupType.Null;
            }))
                _infoItems.AddRange(p.Items);
        }

        private void PushIDentInfo(string ident, List<InfoItem> aList, InfosGroupType aGroupType)
        {
            // Finds the group by ident and overlapping type, or adds one with exactly aGroupType,
            // and then hands the list to that group's CopyItemList.
            var infoGruop = _groupItems.Find(delegate (InfoGroup p)
            {
                return (p.Ident == ident) && ((p.InfoGroupType & aGroupType) != InfosGroupType.Null);
            });
            if (infoGruop == null)
            {
                infoGruop = new InfoGroup();
                infoGruop.Ident = ident;
                infoGruop.InfoGroupType = aGroupType;
                _groupItems.Add(infoGruop);
            }
            infoGruop.CopyItemList(aList);
        }

        public void PushCurIDentInfo(string ident, InfosGroupType aGroupType)
        {
            // The current list itself is passed, not a copy.
            List<InfoItem> aList = _infoItems;
            PushIDentInfo(ident, aList, aGroupType);
        }

        private List<InfoItem> FindIDentInfo(string ident, bool IsCreate = false, InfosGroupType aGroupType = InfosGroupType.All)
        {
            var infoGruop = _groupItems.Find(delegate (InfoGroup p)
            {
                return (p.Ident == ident) && ((p.InfoGroupType & aGroupType) != InfosGroupType.Null);
            });
            // With IsCreate false a missing group yields null; with true a group is added with
            // aGroupType. The returned list is the group's own Items, so writes to it change the
            // group.
            if (infoGruop == null)
            {
                if (!IsCreate)
                    return null;
                infoGruop = new InfoGroup();
                infoGruop.Ident = ident;
                infoGruop.InfoGroupType = aGroupType;
                _groupItems.Add(infoGruop);
            }
            return infoGruop.Items;
        }

        public void AddOtherInfo(AddType[] IsAdd
            , IEnumerable<InfoItem> AInfos, bool IsAddLinks = false)
        {
            string name;
            foreach (InfoItem item in AInfos)
            {
                name = item.Name;
                // A null IsAdd takes every item. Otherwise item.Lx indexes IsAdd, so each Lx must
                // be a valid index into the array or IndexOutOfRangeException is thrown.
                if (IsAdd == null)
                {
                    // Each value goes through AddValue, so only the name and the rounded value are
                    // carried over, never the source item itself.
                    AddValue(name, item.Value);
                }
                else
                {
                    // Items of the "LX_linecostxmj" ident are only taken when IsAddLinks is true.
                    if (IsAdd[item.Lx] == AddType.Add
                        && !(IsAddLinks == false && item.Ident == "LX_linecostxmj"))
                    {
                        if (XxjUtils.IsVarName(name))
                        {
                            AddValue(name, item.Value);
                        }
                    }
                }
            }
        }

        private InfoItem FindItem(string name)
        {
            // Uses ordinal, case-sensitive string equality and returns the first match.
            foreach (InfoItem item in _infoItems)
            {
                if (name == item.Name)
                {
                    return item;
                }
            }
            return null;
        }

        public InfoItem FindOrCreate(string name)
        {
            // A missing name is created only if XxjUtils.IsVarName accepts it; otherwise null is
            // returned and nothing is added.
            InfoItem Result = FindItem(name);
            if (Result == null)
            {
                if (XxjUtils.IsVarName(name))
                {
                    Result = new InfoItem();
                    Result.Name = name;
                    _infoItems.Add(Result);
                }
            }
            return Result;
        }

        public InfoItem Find(string name)
        {
            return FindItem(name);
        }

        public InfoItem FindOrCreate(HlCalcRuleItem hlCalcRuleItem)
        {
            // The item is named after the rule's Mc, and the rule is attached to it, replacing any
            // rule set earlier.
            InfoItem Result = FindOrCreate(hlCalcRuleItem.Mc);
            if (Result != null)
                Result.RuleItem = hlCalcRuleItem;
            return Result;
        }


        public void Clear(bool isClearAll = false)
        {
            // A full clear also drops every group. The partial clear keeps groups and removes only
            // items whose Lx is not CvarlxNormal (0).
            if (isClearAll)
            {
                _infoItems.Clear();
                _groupItems.Clear();
                return;
            }
            // Walking backwards keeps RemoveAt from shifting items not yet visited.
            for (int i = _infoItems.Count - 1; i >= 0; i--)
            {
                if (_infoItems[i].Lx != CalcedInfo.CvarlxNormal)
                    _infoItems.RemoveAt(i);
            }
        }

        //按组查找，
        public void AddToIdentInfos(IEnumerable<InfoGroup> groups,
            InfosGroupType aType = InfosGroupType.All)
        {
            foreach (InfoGroup p in groups)
            {
                List<InfoItem> aSrc = _infoItems;
                // Only each given group's Ident is used: the current items are merged by name into
                // this info's group of that ident, which is created with aType when missing.
                List<InfoItem> aDes = FindIDentInfo(p.Ident, true, aType);
                CopyTwoInfo(aSrc, aDes);
            }
        }

        public void AddToCurIDentInfos(ICalcedInfo info, InfosGroupType groupType = InfosGroupType.All)
        {
            // Only a CalcedInfo is read, so any other ICalcedInfo adds nothing. Items of every
            // group whose type shares a bit with groupType are appended by reference, without
            // checking for duplicate names.
            CalcedInfo aInfo = info as CalcedInfo;
            List<InfoItem> curInfo = _infoItems;
            if (aInfo != null)
            {
                var items = aInfo._groupItems.FindAll(
                    delegate (InfoGroup cc)
                    {
                        return (cc.InfoGroupType & groupType) != 0;
                    });
                //定额类型完全匹配
                foreach (InfoGroup p in items)
                {
                    curInfo.AddRange(p.Items);
                }
            }
        }

        public CalcedInfo CloneObj(bool doAddGroups = false)
        {
            CalcedInfo temp = new CalcedInfo();
            // Items are shared by reference, so a value changed through the clone also changes
            // here. When doAddGroups is set, the groups become new InfoGroup objects filled by
            // Assign.
            temp._infoItems.AddRange(_infoItems);
            if (doAddGroups)
            {
                //复制所有groupitem
                foreach (var aGroup in _groupItems)
                {
                    InfoGroup newGroup = new InfoGroup();
                    newGroup.Assign(aGroup);
                    temp._groupItems.Add(newGroup);
                }
            }
            return temp;
        }

        public void CopyTwoInfo(List<InfoItem> aSrc, List<InfoItem> aDes)
        {
            foreach (InfoItem item in aSrc)
            {
                // Matching is by name: an existing entry is replaced by the source object, and a
                // new name is appended. Each source item scans the whole destination, so the cost
                // grows with both sizes.
                int i = aDes.FindIndex(delegate (InfoItem p)
                {
                    return p.Name == item.Name;
                });
                if (i < 0)
                {
                    aDes.Add(item);
                }
                else
                {
                    aDes[i] = item;
                }
            }
        }

        public ICalcedInfo CloneInfo(bool aDoIdents = false)
        {
            CalcedInfo temp = new CalcedInfo();
            // As in CloneObj, the flat items are shared, but group items are cloned one by one.
            // Because groups are rebuilt through PushIDentInfo, a later source group with the same
            // ident and an overlapping type goes to the earlier one's CopyItemList instead of
            // becoming a new group.
            temp._infoItems.AddRange(_infoItems);
            if (aDoIdents)
            {
                foreach (InfoGroup ig in this._groupItems)
                {
                    List<InfoItem> aLst = new List<InfoItem>();
                    foreach (InfoItem ii in ig.Items)
                    {
                        aLst.Add(ii.Clone() as InfoItem);
                    }
                    temp.PushIDentInfo(ig.Ident, aLst, ig.InfoGroupType);
                }
            }
            return temp;
        }

        public void AssignInfo(ICalcedInfo calcedInfo)
        {
            InfoGroup infoGruop;
            // Both lists are emptied before the source is read.
            Clear(true);
            CalcedInfo aInfo = calcedInfo as CalcedInfo;
            if (aInfo != null)
            {
                _infoItems.AddRange(aInfo._infoItems);
                foreach (var ig in aInfo._groupItems)
                {
                    infoGruop = new InfoGroup();
                    infoGruop.Assign(ig);
                    _groupItems.Add(infoGruop);
                }
            }
            else
            {
                // A foreign ICalcedInfo contributes only its items that are InfoItem objects; its
                // groups are not copied.
                foreach (IInfoItem iitem in calcedInfo.GetInfoItems())
                {
                    InfoItem item = iitem as InfoItem;
                    if (item != null)
                        _infoItems.Add(item);
                }
            }
        }


        public void AddCalcedItem(string name, string caption, double aValue, int aLx)
        {
            AddValue(name, aValue);
        }

        public double FindCalcedValue(string name)
        {
            InfoItem item = Find(name);
            if (item != null)
            {
                return item.Value;
            }
            // A missing name and a stored 0 both give 0.0; ToFindCalcedValue tells them apart.
            return 0.0;
        }
        public bool ToFindCalcedValue(string name, ref double value)
        {
            InfoItem item = FindItem(name);
            if (item != null)
            {
                value = item.Value;
                return true;
            }
            value = 0.0;
            return false;
        }
        public double FindCalcedValueByName(string name)
        {
            return FindCalcedValue((name + "_Value"));
        }

        public void ScaleInfo(double aXs)
        {
            // Values are divided by aXs, so with aXs 4 a value of 10 becomes 2.5. An aXs of 0
            // makes the factor infinite, turning nonzero values infinite and zeros into NaN.
            double num = 1.0 / aXs;
            foreach (InfoItem item in InfoItems)
            {
                item.Value = item.Value * num;
            }
        }

        /// <summary>
        /// 审核工程量合价 of the catalog calculated (GcCatalog.SetSHJGCLHJ).
        /// </summary>
        public double SHJGCLHJ { get; set; }

        /// <summary>
        /// 合价: the value named HJ (the rule table's total).
        /// </summary>
        public double Hj
        {
            // A missing HJ reads as 0, and the setter creates the item when it is absent.
            get { return FindCalcedValue("HJ"); }
            set { FindOrCreate("HJ").Value = value; }
        }

        /// <summary>
        /// 计算数量 as its text; "1" when the total is not to be rescaled by the unit.
        /// </summary>
        public string JsSl { get; set; } = "1";

        /// <summary>
        /// The four fees FY01..FY04 the rules gather (the values of those names).
        /// </summary>
        public double FY01 { get { return FindCalcedValue("FY01"); } }
        public double FY02 { get { return FindCalcedValue("FY02"); } }
        public double FY03 { get { return FindCalcedValue("FY03"); } }
        public double FY04 { get { return FindCalcedValue("FY04"); } }

        /// <summary>
        /// Set while a fee table of a second-calculation project is worked out.
        /// </summary>
        public bool Is4SecCalc { get; set; }

        /// <summary>
        /// Drops the items whose value is 0.
        /// </summary>
        /// <summary>
        /// The item of the rule's code (Bl), made when missing.
        /// </summary>
        public InfoItem GetItemGcld(HlCalcRuleItem ruleItem)
        {
            // The rule's Bl names the item when set, else its Mc. The rule is attached to the
            // found or created item.
            InfoItem item = FindOrCreate(string.IsNullOrEmpty(ruleItem.Bl) ? ruleItem.Mc : ruleItem.Bl);
            if (item != null)
                item.RuleItem = ruleItem;
            return item;
        }

        /// <summary>
        /// 第三方检测费率 (percent) the values are taken with; null when none.
        /// </summary>
        public double? Dsf_Jfq_Fl { get; set; }

        public void ClearZerosInItem()
        {
            // Only exact zeros are removed, so tiny residues such as 1E-12 stay.
            _infoItems.RemoveAll(x => x.Value == 0.0);
        }

        /// <summary>
        /// The value of name in obj's calculation (the values an item's rations gave it, DeCalcInfo; for a row of an
        /// item's fee table those of the item), else the value gathered under name, else obj's number property of that
        /// name (a line's SL, DJ, ...); false when there is none.
        /// </summary>
        public bool GetDoubleValueByHashName(object obj, string name, out double value)
        {
            value = 0.0;
            // The lookup order is as follows. First comes the calculation info of the owning
            // XmItem, found directly or, for a FyItem, through its FyTable's owner, and skipped
            // when it is this instance. Then comes this info, and last a public property of obj.
            RaldaZa.QD2013.Model.XmItem xmItem = obj as RaldaZa.QD2013.Model.XmItem;
            if (xmItem == null && obj is RaldaZa.QD2013.Model.FyItem)
            {
                RaldaZa.QD2013.Model.FyTable table = ((RaldaZa.QD2013.Model.FyItem)obj).ReversalParent<RaldaZa.QD2013.Model.FyTable>(false);
                xmItem = table == null ? null : table.GetOwner() as RaldaZa.QD2013.Model.XmItem;
            }
            if (xmItem != null && xmItem.DeCalcInfo != null && xmItem.DeCalcInfo != this && xmItem.DeCalcInfo.ToFindCalcedValue(name, ref value))
                return true;
            if (ToFindCalcedValue(name, ref value))
                return true;
            // Only a non-indexed public instance property whose value is double, int, decimal,
            // float or long counts. Other types, or a null obj or name, give false with value 0.
            // For example, an int property SL holding 3 yields 3.0 for name "SL".
            System.Reflection.PropertyInfo property = obj == null || string.IsNullOrEmpty(name) ? null : obj.GetType().GetProperty(name, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
            if (property == null || property.GetIndexParameters().Length > 0)
                return false;
            object propertyValue = property.GetValue(obj, null);
            if (propertyValue is double || propertyValue is int || propertyValue is decimal || propertyValue is float || propertyValue is long)
            {
                value = System.Convert.ToDouble(propertyValue, System.Globalization.CultureInfo.InvariantCulture);
                return true;
            }
            return false;
        }

        /// <summary>
        /// The value gathered under the name a property of type is given in a formula (Type.Name.name); false when none.
        /// </summary>
        public bool GetDoubleValueByHash(Type type, string name, out double value)
        {
            value = 0.0;
            // For type XmItem and name "SL", the key looked up is "XmItem.SL". A null type gives
            // false.
            return type != null && ToFindCalcedValue(type.Name + "." + name, ref value);
        }

        /// <summary>
        /// Four items are created with the instance and exposed as Info0 to Info3. The array is
        /// readonly, but its items are mutable.
        /// </summary>
        private readonly InfoItem[] _fyInfos =
        {
            new InfoItem(), new InfoItem(),
            new InfoItem(), new InfoItem()
        };
        private readonly List<FyTable> _fys = new List<FyTable>();

        public InfoItem Info0 { get { return _fyInfos[0]; } }
        public InfoItem Info1 { get { return _fyInfos[1]; } }
        public InfoItem Info2 { get { return _fyInfos[2]; } }
        public InfoItem Info3 { get { return _fyInfos[3]; } }
        public FyTable ZhFyCalcedTable { get; set; }
        public List<FyTable> Fys { get { return _fys; } }

        public void UpdateFromFyTables()
        {
            // ZhFyCalcedTable is read before the tables in Fys, and nulls are skipped. Each fee
            // row with a BL name stores its HJ under that name, so a name found in several tables
            // ends with the value from the last one.
            foreach (FyTable table in new[] { ZhFyCalcedTable }.Concat(_fys).Where(t => t != null))
            {
                foreach (FyItem item in table.FindItems(x => !string.IsNullOrEmpty(x.BL)))
                {
                    AddValue(item.BL, item.HJ);
                }
            }
        }

        public Dictionary<string, FyStatValue> 各项统计值
        {
            // Computed through FyStatValue.Of from the current items on each read.
            get { return FyStatValue.Of(GetInfoItems()); }
        }

        public Dictionary<string, FyStatValue> 各项其他统计值
        {
            // Only items whose Origin has the 其它费 flag set are included.
            get { return FyStatValue.Of(GetInfoItems().Where(t => (t.Origin & InfoItemOriginType.其它费) != 0)); }
        }

        public List<FyItem> Items
        {
            get { return FyStatValue.ItemsOf(ZhFyCalcedTable, _fys); }
        }
    }

    //存贮计算环境变量的栈
    public class CalcInfoStack : IDisposable
    {
        public const string CidFbxm = "分部分项";
        public const string CidCsxm = "措施";
        public const string CidQtxm = "其他";

        /// <summary>
        /// Snapshots saved by PopInfo and restored by PushInfo, last in, first out.
        /// </summary>
        private Stack<CalcedInfo> _stack;
        /// <summary>
        /// The working values that every delegating member reads and writes.
        /// </summary>
        private CalcedInfo _Caches;
        private IEnumerable<HlCalcRuleItem> _rules;//计价规则
        public CalcedInfo CacheInfos
        {
            get { return _Caches; }
            set { _Caches = value; }
        }
        public IEnumerable<HlCalcRuleItem> Rules
        {
            get { return this._rules; }
            set { this._rules = value; }
        }
        public CalcInfoStack(HlTotalRuleTable ruleTable)
        {
            if (ruleTable != null)
            {
                // Rules are taken only when a table is given. With null, Rules stays null until it
                // is set.
                this._rules = ruleTable.GetValidRules();
            }
            this._ruleTable = ruleTable;
            _Caches = new CalcedInfo();
            _stack = new Stack<CalcedInfo>();
        }
        public void Dispose()
        {
            if (_Caches != null)
            {
                _Caches.Dispose();
                _Caches = null;
            }
            if (_stack != null)
            {
                // Every saved snapshot is disposed too. Afterwards both fields are null, so any
                // member reaching the cache or the snapshot stack throws NullReferenceException.
                foreach (CalcedInfo obj in _stack)
                {
                    obj.Dispose();
                }
                _stack.Clear();
                _stack = null;
            }
        }
        public void Clear(bool isClearAll = false)
        {
            _Caches.Clear(isClearAll);
        }
        //格式化ws小数位数
        public void FormatWs(int ws)
        {
            foreach (InfoItem item in _Caches.InfoItems)
            {
                // Rounds every cached value to the same ws decimals, whereas AddValue picks the
                // decimals per value.
                item.Value = XxjUtils.FormatWs(item.Value, ws);
            }
        }
        public void AddToCurIDentInfos(ICalcedInfo info, InfosGroupType groupType = InfosGroupType.All)
        {
            _Caches.AddToCurIDentInfos(info, groupType);
        }

        public void AssignInfo(ICalcedInfo calcedInfo)
        {
            _Caches.AssignInfo(calcedInfo);
        }

        public ICalcedInfo CloneInfo(bool aDoIdents = false)
        {
            return _Caches.CloneInfo(aDoIdents);
        }

        //清除内存的信息组
        public void ClearIdents(InfosGroupType aGroupType = InfosGroupType.All)
        {
            _Caches.ClearIdents(aGroupType);
        }
        //新增计算值
        public void AddCalcedItem(string name, string caption, double aValue, int aLx)
        {
            _Caches.AddCalcedItem(name, caption, aValue, aLx);
        }
        //查找变量
        public void DoOnVariable(string name, out double value, out bool founded)
        {
            value = _Caches.FindCalcedValue(name);
            founded = true;
            return; //2015年终极重构：工料机查找需要注释掉，因为没法查找工料机里的变量值
        }
        //添加单个计算值
        public void AddValue(string name, double value)
        {
            _Caches.AddValue(name, value);
        }
        public void ScaleInfo(double aXs)
        {
            _Caches.ScaleInfo(aXs);
        }

        public double FindCalcedValue(string name)
        {
            return _Caches.FindCalcedValue(name);
        }

        public void PushCurIDentInfo(string ident, InfosGroupType aGroupType)
        {
            _Caches.PushCurIDentInfo(ident, aGroupType);
        }
        public bool ResetCalcInfoByCllb(string cllb, double newValue)
        {
            return _Caches.ResetCalcInfoByCllb(cllb, newValue);
        }

        public InfoItem FindOrCreate(string name)
        {
            return _Caches.FindOrCreate(name);
        }
        public InfoItem Find(string name)
        {
            return _Caches.Find(name);
        }
        public InfoItem FindOrCreate(HlCalcRuleItem hlCalcRuleItem)
        {
            return _Caches.FindOrCreate(hlCalcRuleItem);
        }
        public bool ToFindCalcedValue(string name, ref double value)
        {
            return _Caches.ToFindCalcedValue(name, ref value);
        }

        //从缓存读入临时栈
        public void PopInfo(double aXs = 1, bool isAddLinks = false)
        {
            // Passes a null filter, so every cache item whose name passes IsVarName is carried.
            PopInfo(aXs, isAddLinks, null);
        }

        public void PopInfo(double aXs = 1, bool isAddLinks = false, params AddType[] isAdd)
        {
            // The snapshot is built through AddOtherInfo and ScaleInfo, so it holds fresh items
            // with rounded, divided values. The cache then loses its items with non-zero Lx but
            // keeps the rest and its groups.
            CalcedInfo newInfo = new CalcedInfo();
            newInfo.AddOtherInfo(isAdd, _Caches.InfoItems, isAddLinks);
            newInfo.ScaleInfo(aXs);
            _stack.Push(newInfo);
            _Caches.Clear();
        }
        //保存入缓存
        public void PushInfo()
        {
            // Must follow a PopInfo, because Stack.Pop throws InvalidOperationException when
            // nothing is saved. AssignInfo clears the whole cache, items and groups, before taking
            // the snapshot's items. Those items stay in the cache after the snapshot is disposed,
            // since only its own list is emptied.
            CalcedInfo item = _stack.Pop();
            _Caches.AssignInfo(item);
            item.Dispose();
        }

        /// <summary>
        /// The objects being calculated (project, catalog, list, item, line, material), the one calculated now on top.
        /// </summary>
        private readonly Stack<object> _objs = new Stack<object>();

        /// <summary>
        /// The object calculated now (the top of the objects); null when none is set.
        /// </summary>
        public object CalcedObj
        {
            // Peek is guarded, so an empty object stack reads as null.
            get { return _objs.Count > 0 ? _objs.Peek() : null; }
        }

        /// <summary>
        /// How many objects are being calculated.
        /// </summary>
        public int Count
        {
            get { return _objs.Count; }
        }

        /// <summary>
        /// The values of the calculation at the object on top (the cache of values).
        /// </summary>
        public CalcedInfo Info
        {
            get { return _Caches; }
        }

        /// <summary>
        /// Starts again from obj alone; the values already gathered stay.
        /// </summary>
        public CalcInfoStack ClearAndSetObj(object obj)
        {
            // The value cache is not touched; only the object chain is reset.
            _objs.Clear();
            _objs.Push(obj);
            return this;
        }

        /// <summary>
        /// Empties the values gathered, all of them.
        /// </summary>
        public CalcInfoStack ClearAllAsNull()
        {
            _Caches.Clear(true);
            return this;
        }

        /// <summary>
        /// Puts obj on top of the objects being calculated.
        /// </summary>
        public CalcInfoStack Push<T>(T obj)
        {
            _objs.Push(obj);
            return this;
        }

        /// <summary>
        /// Takes the top object off; null when there is none or it is no T.
        /// </summary>
        public T Pop<T>() where T : class
        {
            // The top object is removed even when it is not a T, and null is then returned.
            return _objs.Count > 0 ? _objs.Pop() as T : null;
        }

        /// <summary>
        /// A stack of the same rules, objects and flags with a copy of the values, so what a calculation on the copy
        /// gathers stays out of this one.
        /// </summary>
        public CalcInfoStack Clone()
        {
            // Built with a null table so that no rules are fetched; the rules and table are then
            // shared. CloneObj(true) copies groups but shares the item objects. Stack enumeration
            // runs top to bottom, so pushing the reversed sequence keeps the original order. The
            // snapshot stack starts empty, and CalcIgnoredHlBhs is the same set instance.
            CalcInfoStack clone = new CalcInfoStack(null);
            clone._rules = _rules;
            clone._ruleTable = _ruleTable;
            clone._Caches = _Caches.CloneObj(true);
            foreach (object obj in _objs.Reverse())
                clone._objs.Push(obj);
            clone.NoXsCalcHj = NoXsCalcHj;
            clone.UnAccurateCalcXs = UnAccurateCalcXs;
            clone.IsDoChangeDwsZgjsrgfFlag = IsDoChangeDwsZgjsrgfFlag;
            clone.CalcIgnoredHlBhs = CalcIgnoredHlBhs;
            return clone;
        }

        /// <summary>
        /// 合价不乘系数：set while a catalog's bill lists are walked.
        /// </summary>
        public bool NoXsCalcHj { get; set; }

        /// <summary>
        /// 系数不精确计算：set while the calculation takes an item's factor as not exact.
        /// </summary>
        public bool UnAccurateCalcXs { get; set; }

        /// <summary>
        /// Set during the second pass over an item's fee table, after the quantity was changed (DeUnit.ChangeDwsZgjsrgf).
        /// </summary>
        public bool IsDoChangeDwsZgjsrgfFlag { get; set; }

        /// <summary>
        /// Codes of the lines whose price the calculation takes as 0.
        /// </summary>
        public HashSet<string> CalcIgnoredHlBhs
        {
            get { return _calcIgnoredHlBhs; }
            // A null assignment becomes an empty set, so the getter never returns null.
            set { _calcIgnoredHlBhs = value ?? new HashSet<string>(); }
        }
        private HashSet<string> _calcIgnoredHlBhs = new HashSet<string>();

        private HlTotalRuleTable _ruleTable;

        /// <summary>
        /// The machine rule (not stagnated) of the tax mode of the project being calculated whose name is the line's
        /// code; null when there is none.
        /// </summary>
        public JxzxCalcRuleItem GetJxzxRuleItemByCode(string code)
        {
            // Uses the first Document on the object stack, searched from the top, or else the
            // document of the top object when it is an Element. No table or no document gives
            // null.
            Document document = _objs.OfType<Document>().FirstOrDefault();
            if (document == null)
            {
                Element element = CalcedObj as Element;
                document = element == null ? null : element.GetDocument();
            }
            if (_ruleTable == null || document == null)
            {
                return null;
            }
            // Rules are taken from the group for the document's PayTaxMode.
            JxzxCalcRuleGroup group = _ruleTable.GetJxzxRules(false, document.PayTaxMode);
            return group == null ? null : group.GetRuleItem(code);
        }

        /// <summary>
        /// The values the rules gather for the item calculated now (the values of the calculation at the top).
        /// </summary>
        public CalcedInfo GetInfoFromTopAndPushAuto(XmItem xmItem, int infoFormType)
        {
            return Info;
        }

        /// <summary>
        /// A project of the second-calculation kind; this model has none.
        /// </summary>
        public bool IsSecPrj()
        {
            return false;
        }

        /// <summary>
        /// Set when the rations' construction-plan fees (申请) are stated.
        /// </summary>
        public bool HasDeSqZed { get; set; }

        /// <summary>
        /// A 2016 template project converted to the line-summary kind; this model has none.
        /// </summary>
        public bool IsSc2016TemplToBxhlProject { get; set; }

        /// <summary>
        /// The origin the items gathered from a fee table are given (SetInfoItemBaseOrigin), with that table.
        /// </summary>
        public InfoItemOriginType BaseOrigin { get; private set; }
        public FyTable BaseOriginTable { get; private set; }

        public void SetInfoItemBaseOrigin(InfoItemOriginType origin, FyTable fyTable)
        {
            // The setters are private, so the origin and the table change together, and only here.
            BaseOrigin = origin;
            BaseOriginTable = fyTable;
        }

        /// <summary>
        /// A value held apart from the values gathered (special values); this model keeps none.
        /// </summary>
        /// <summary>
        /// The rule table the calculation reads (null when it was made without one).
        /// </summary>
        public HlTotalRuleTable RuleTable
        {
            get { return _ruleTable; }
        }

        public static bool IsSpecialValueObj(Element obj, CalcInfoStack calcInfoStack, string name, out int num, out Document document)
        {
            num = 0;
            document = null;
            return false;
        }
    }
}

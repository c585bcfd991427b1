using System;
using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.Model.分析;
using RaldaZa.QD2013.Model;
using RaldaZa.Framework.Core;

namespace RaldaZa.QD2013.Model.Analyze
{
    //项目分析规则，用于依据指标和计算基础选择具体需要分析的单位工程的范围
    //满足规则内的合并的造价省份
    public class QdAnalzeItem : QdAnalzeRule
    {
        // 是否已处理
        private bool _analzeed = false;
        //就是用于缓存总计算基础的
        private QdAnalzeItemResult _result = new QdAnalzeItemResult();
        
        //父节点
        private QdAnalzeItem _parentItem;
        public QdAnalzeItem ParentItem
        {
            get { return _parentItem; }
            set { _parentItem = value; }
        }

        //是否已分析
        public bool IsAnalyzed
        {
            get { return _analzeed; }
            set { _analzeed = value; }
        }

        private bool _flag;
        //项目级次，目前主要用于费用构成显示
        private int _level;
        //是否显示
        private bool _isShow;
        //子节点
        private List<QdAnalzeItem> _childItems = new List<QdAnalzeItem>();
        //子分析项（费用构成）
        private List<QdAnalzeItem> _cbfxItems = new List<QdAnalzeItem>();

        public int Level
        {
            get { return  _level; }
            set { _level = value; }
        }

        public bool IsShow
        {
            get { return  _isShow; }
            set { _isShow = value; }
        }
        //下级分析项
        public List<QdAnalzeItem> ChildItems
        {
            get { return _childItems; }
            // A null assignment is ignored, so the list keeps its previous contents.
            set { if (value != null)_childItems = value; }
        }

        //费用构成：
        //下级分析项集合
        public List<QdAnalzeItem> CbfxItems
        {
            // The getter recreates the list if it is null, so callers never receive null here.
            get { if (_cbfxItems == null)_cbfxItems = new List<QdAnalzeItem>(); return _cbfxItems; }
            set { if (value != null)_cbfxItems = value; }
        }

        //单位工程范围对应的费用附表集合
        private List<IAnalzeElement> _elements;
        public List<IAnalzeElement> Elements
        {
            get { return _elements; }
            set { _elements = value; }
        }

        /// <summary>
        /// False when there are no elements. With Iszb and Fbcc set, at least one element needs a
        /// non-total row; otherwise it needs a total (IsHeJi) row. Null elements are skipped.
        /// </summary>
        public bool CanSum()
        {
            if (IsEmpty()) return false;
            if (Iszb && Fbcc)
                return (from p in _elements where p != null && p.fbfxElss.Exists(a => !a.IsHeJi) select p).Any();
            return (from p in _elements where p != null && p.fbfxElss.Exists(a => a.IsHeJi) select p).Any();
        }

        // 是否为空
        public bool IsEmpty()
        {
            return _elements == null || _elements.Count <= 0;
        }

        //单位工程分类
        private GcCatalog _gcCatalog = null;
        public GcCatalog gcCatalog
        {
            get { return _gcCatalog; }
            set { _gcCatalog = value; }
        }

        private string _jskj;
        public string Jskj
        {
            get { return _jskj; }
            set { _jskj = value; }
        }
        private string _jskjz;
        public string Jskjz
        {
            get { return _jskjz; }
            set { _jskjz = value; }
        }
        private bool _isOther;
        public bool IsOther
        {
            get { return _isOther; }
            set { _isOther = value; }
        }

        //指标项目对应的计算结果
        private List<ZbCompareResultsModel> _zbXmCompareRet;
        public List<ZbCompareResultsModel> ZbXmCompareRet
        {
            get { return _zbXmCompareRet; }
            set { _zbXmCompareRet = value; }
        }

        //指标措施对应的计算结果
        private List<ZbCompareResultsModel> _zbClCompareRet;
        public List<ZbCompareResultsModel> ZbClCompareRet
        {
            get { return _zbClCompareRet; }
            set { _zbClCompareRet = value; }
        }

        public double Je
        {
            get { return _result.Je; }
        }

        public double Sl
        {
            get { return _result.Sl; }
        }

        public double ZBTZXSSl
        {
            get { return _result.ZBTZXSSl; }
        }

        //分析
        public void SetAnalzeed(bool analzeed)
        {
            //若已分析
            if (analzeed)
            {
                //统计
                DoTotal();
            }

            // The flag is set only after totalling, so if DoTotal throws, the item keeps its
            // previous state.
            _analzeed = analzeed;
        }

        //清除
        public void Clear(ClearAnalzeKind kind)
        {
            //清除下级
            if (_childItems != null)
            {
                // Children and cost-composition items are cleared before this item's own data.
                foreach (QdAnalzeItem item in _childItems)
                {
                    item.Clear(kind);
                }
            }

            //清除下级费用构成
            if (_cbfxItems != null)
            {
                foreach (QdAnalzeItem item in _cbfxItems)
                {
                    item.Clear(kind);
                }
            }
            //需要清除的数据：费用附表对应的结果，分析是否已分析，基础的总计（总计本身就是需要传入某个分析项参数的）
            //清除单位工程对应的费用附表结果
            if (_elements != null)
                _elements.Clear();

            //清除分析标志
            _analzeed = false;
            //清除总计
            _result = new QdAnalzeItemResult();
        }

        //统计
        private void DoTotal()
        {
            _result = new QdAnalzeItemResult();
            if (IsEmpty()) return;
            //是否计算金额，可以是「费用金额」
            if (IsZbjs)
            {
                // Amount is assigned, not added: with Iszb and Fbcc both set it comes from
                // JeForzb, otherwise from JeForzj.
                if (Iszb && Fbcc)
                    _result.Je = _elements.Sum(a => a.JeForzb());
                else
                    _result.Je = _elements.Sum(a => a.JeForzj());
            }

            //需要引擎本身支持纯工程量计算

            //是否计算数量，可以是「单方指标」
            if (IsZbsl)
            {
                foreach (var p in _elements)
                {
                    double je = 0;
                    if (Iszb && Fbcc)
                        je = p.JeForzb();
                    else
                        je = p.JeForzj();

                    double sl = 0;
                    if (Iszb && Fbcc)
                        sl = p.SlForzb();
                    else
                        sl = p.SlForzj();

                    // ZBMJ pairs with the Iszb-and-Fbcc branch and ZBMJZB with the other one.
                    double zbtz = 0;
                    if (Iszb && Fbcc)
                        zbtz = p.ZBMJ();
                    else
                        zbtz = p.ZBMJZB();

                    // When IsZbjs is set, Je was already assigned above, so it is not added again
                    // here.
                    if (!IsZbjs)
                        _result.Je += je;
                    // Sl and ZBTZXSSl are added onto the result, which is reset at the start of
                    // each total. With two elements of quantity 3 and 5, every call gives 8.
                    _result.Sl += sl;
                    _result.ZBTZXSSl += zbtz;
                }
            }
        }

        public double GetTotalValueAsFloat(string name)
        {
            // An item with no elements totals 0.
            if (IsEmpty()) return 0;
            return _elements.Sum(p =>
            {
                FeeProKey key = new FeeProKey(p, ElementType.GCFYB.ToString(), this);
                // The branch follows each element's own Iszb and Fbcc, not this item's. The base
                // passed is the element's amount or quantity, cast to float.
                if (p.Iszb && p.Fbcc)
                    return p.GetTotalValueAsFloat(key, (float)p.GcFyhzZbItem.JE, name);

                return p.GetTotalValueAsFloat(key, (float)p.GcFyhzZbItem.SL, name);
            });
        }

        //是否符合过滤条件
        public bool IsMatch(IAnalzeElement obj)
        {
            //构建过滤条件拼音简码过滤
            if (_filters != null)
            {
                try
                {
                    ElementFilter fil = null;
                    // The key is trimmed and upper-cased, so " q" finds "Q". Any key not in the
                    // table falls back to "*".
                    string key = filter.Trim().ToUpper();

                    if (_filters.ContainsKey(key))
                    {
                        fil = _filters[key];
                        // A null filter entry counts as a match.
                        if (fil == null || fil(obj))
                        {
                            return true;
                        }
                    }
                    else
                    {
                        fil = _filters["*"];
                        if (fil == null || fil(obj))
                        {
                            return true;
                        }
                    }
                    //其他，后续通过符合规则计算，如 单位工程类型={土方，打桩}， 专业类型<={A,Q}

                    return false;
                    //匹配规则
                    // ^匹配字符串开始位置S e \^abc
                    // $匹配字符串结束位置 /abc$
                    //=指定的属性值必须要等于设定的属性值 @filter=编码=01
                    //~与设定的属性值相匹配 @filter=编码~0101
                    //<=指定的属性值必须小于等于设定的属性值 @filter=建筑面积<=300
                    //>=指定的属性值必须大于等于设定的属性值 @filter=建筑面积>=300
                    //!=指定的属性值必须不等于设定的属性值 @filter=建筑面积!=300
                    //>指定的属性值必须大于设定的属性值 @filter=建筑面积>300
                    //<指定的属性值必须小于设定的属性值 @filter=建筑面积<300
                }
                catch (Exception ex)
                {
                    Logger.Error(ex.Message, ex);
                    // If the lookup or the filter throws, the error is logged and the element is
                    // treated as matching.
                    return true;
                }
            }

            return true;
        }

        public void Add(IAnalzeElement obj)
        {
            // The list is created on the first Add. Duplicates and nulls are not checked.
            if (this._elements == null)
            {
                this._elements = new List<IAnalzeElement>();
            }
            this._elements.Add(obj);
        }
        public override string ToString()
        {
            return "";
        }

        //[规则1][规则2###参数1][规则2###参数2@@绑定属性1=绑定属性名1][规则2###参数2][规则2###参数2]
        static readonly string[] DivStr = new string[] { "##" };


        //生成过滤规则
        public static ElementFilter GenFilter(string filter)
        {
            try
            {
                // Null or empty text gives no filter. A parse exception is logged and also gives
                // null.
                if (string.IsNullOrEmpty(filter))
                {
                    return null;
                }

                ElementFilter fil = PasterFilter(filter);

                return fil;
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message, ex);

                return null;
            }
        }

        //用于从缓存中获取过滤条件，从表达式中转换
        static readonly Dictionary<string, ElementFilter> _filters = new Dictionary<string, ElementFilter>()
        {
            {"*", //总计使用单位工程的总值，不需要判断
                (p)=>{return true;} 
            },
            {"Q", //取得工程全部项目的总值，不需要判断
                (p)=>{return true;} 
            },
        };

        //产生过滤封装通用
        static ElementFilter PasterFilter(string filter)
        {
            string[] parms = filter.Split(DivStr, StringSplitOptions.None);

            if (parms == null || parms.Length <= 0)
            {
                return null;
            }
            else if (parms.Length == 1)
            {
                return null;
            }
            else
            {
                return null;
            }
        }

        public QdAnalzeItem()
        {
        }

        /// <summary>
        /// 带标记的分析项（标记取自规则的 Mark，分析结果按它缓存）
        /// </summary>
        public QdAnalzeItem(string mark)
        {
            Mark = mark;
        }

        // Plain values the callers read and write; each keeps the value last set.
        public string DataChecked { get; set; }
        public int DataId { get; set; }
        public string DataVal { get; set; }
        public string ExecResult { get; set; }
        public bool IsOtherKind { get; set; }
        public bool IsQdDeMatch { get; set; }
        public string Mark { get; set; }
        public AnalzeElementType Type { get; set; }

        #region 分析树
        /// <summary>
        /// The root of the item: the finder (查找器) its rule reads its values through, which the helper sets on its
        /// items, or the catalog it is analysed in.
        /// </summary>
        public object Root { get; set; }

        /// <summary>
        /// The elements the item gathered (Elements; made empty on first use).
        /// </summary>
        public List<IAnalzeElement> Items
        {
            get
            {
                if (_elements == null)
                    _elements = new List<IAnalzeElement>();
                return _elements;
            }
        }

        /// <summary>
        /// The items of the next level (ChildItems).
        /// </summary>
        public List<QdAnalzeItem> ChildNode
        {
            get { return _childItems; }
        }

        /// <summary>
        /// The rule the item stands for in the tree (an EleRule for an element rule); null until a rule is given.
        /// </summary>
        public object NodeValue { get; set; }

        // The rule that the next item added under this one takes (AddRuleAndValue, then AddRootNodeValue).
        private GsRule _nextRule;

        /// <summary>
        /// Takes the rule: the item's own when it has none yet, and the one the next item added under it takes.
        /// </summary>
        public QdAnalzeItem AddRuleAndValue(GsRule rule)
        {
            if (NodeValue == null)
                NodeValue = rule;
            _nextRule = rule;
            return this;
        }

        /// <summary>
        /// Adds the item under this one with the rule last taken (when it has none), and returns this one.
        /// </summary>
        public QdAnalzeItem AddRootNodeValue(QdAnalzeItem item)
        {
            if (item.NodeValue == null)
                item.NodeValue = _nextRule;
            if (item.ParentItem == null)
                item.ParentItem = this;
            if (!_childItems.Contains(item))
                _childItems.Add(item);
            return this;
        }

        /// <summary>
        /// Clears the results of the item and of the items under it.
        /// </summary>
        public void Reset()
        {
            Clear(ClearAnalzeKind.ClearAll);
            ExecResult = null;
        }

        /// <summary>
        /// The gathered elements of the analysis type.
        /// </summary>
        public IEnumerable<IAnalzeElement> GetElements(AnalzeElementType type)
        {
            return Items.Where(u => u != null && u.GetAnalzeElementType() == type).ToList();
        }

        /// <summary>
        /// The query the item is analysed with (helper: item += query).
        /// </summary>
        public IMyQuery Query { get; private set; }

        /// <summary>
        /// The reasons (查询原因) the item is being analysed for; ^ adds one, - takes one off.
        /// </summary>
        public List<string> Reasons { get; private set; } = new List<string>();

        public static QdAnalzeItem operator +(QdAnalzeItem item, IMyQuery query)
        {
            item.Query = query;
            return item;
        }

        public static QdAnalzeItem operator ^(QdAnalzeItem item, string reason)
        {
            if (reason != null && !item.Reasons.Contains(reason))
                item.Reasons.Add(reason);
            return item;
        }

        public static QdAnalzeItem operator -(QdAnalzeItem item, string reason)
        {
            item.Reasons.Remove(reason);
            return item;
        }

        /// <summary>
        /// Works the item out: its value (CalcAndValue) becomes ExecResult and is handed to done; an error's
        /// message goes to error, and ExecResult stays as it was.
        /// </summary>
        public void Exec(Action<QdAnalzeItem> done, Action<string> error)
        {
            try
            {
                ExecResult = CalcAndValue();
                done?.Invoke(this);
            }
            catch (Exception ex)
            {
                error?.Invoke(ex.Message);
            }
        }

        /// <summary>
        /// The item's value as text: the total amount (Je) of its gathered elements when it gathered any, else its Value.
        /// </summary>
        public string CalcAndValue()
        {
            if (IsEmpty())
                return Value;
            DoTotal();
            return _result.Je.ToString();
        }

        /// <summary>
        /// Whether the value can be worked out from the first element of the item's configuration (a ZbGclItem
        /// that is bound) instead of analysing the item again.
        /// </summary>
        public bool IsCanCalcByCache()
        {
            var config = Config as ZbGclItem;
            return config != null && config.IsBind && !IsEmpty();
        }

        /// <summary>
        /// A copy of the item: with deep, its gathered elements and the items under it are copied lists too.
        /// </summary>
        public QdAnalzeItem MyClone(bool deep = false)
        {
            var clone = (QdAnalzeItem)MemberwiseClone();
            clone.Reasons = new List<string>(Reasons);
            if (deep)
            {
                clone._elements = _elements == null ? null : new List<IAnalzeElement>(_elements);
                clone._childItems = new List<QdAnalzeItem>(_childItems);
            }
            return clone;
        }

        /// <summary>
        /// The rules the sub elements of the item are looked for with (GetSubElements): one for each element
        /// type of the rule's XmListType (a number each, split by ","); none without.
        /// </summary>
        public IEnumerable<MyRuleItem> GetMyRule()
        {
            var rule = NodeValue as GsRule ?? CoreRule;
            if (rule == null || string.IsNullOrWhiteSpace(rule.XmListType))
                yield break;
            foreach (var part in rule.XmListType.Split(','))
            {
                int type;
                if (int.TryParse(part.Trim(), out type))
                    yield return new MyRuleItem { Type = type };
            }
        }

        /// <summary>Called after the item analysed an element of each kind.</summary>
        public Action<Element> ExecCustomEventAfterAnalze { get; set; }
        public Action<HLItem> ExecCustomEventAfterAnalzeHL { get; set; }
        public Action<Dwgc> ExecCustomEventAfterAnalzeDwgc { get; set; }
        public Action<Fxgc> ExecCustomEventAfterAnalzeFxgc { get; set; }
        public Action<XmItem> ExecCustomEventAfterAnalzeXm { get; set; }

        /// <summary>
        /// The item's own finder of values (QdAnalzeFinder of its items under it).
        /// </summary>
        public QdAnalzeFinder Finder
        {
            get
            {
                if (_finder == null)
                    _finder = new QdAnalzeFinder(_childItems.Where(u => u.Var != null).ToList());
                return _finder;
            }
        }
        private QdAnalzeFinder _finder;

        /// <summary>
        /// The configuration the item was loaded from (an empty one without).
        /// </summary>
        public AnalzeConfig AnalzeConfig
        {
            get { return _analzeConfig ?? (_analzeConfig = new AnalzeConfig()); }
            set { _analzeConfig = value; }
        }
        private AnalzeConfig _analzeConfig;

        /// <summary>
        /// Lets go of the query, reasons and callbacks of the item.
        /// </summary>
        public void Clean()
        {
            Query = null;
            Reasons.Clear();
            ExecCustomEventAfterAnalze = null;
            ExecCustomEventAfterAnalzeHL = null;
            ExecCustomEventAfterAnalzeDwgc = null;
            ExecCustomEventAfterAnalzeFxgc = null;
            ExecCustomEventAfterAnalzeXm = null;
        }

        /// <summary>The sub-item works (fee rows) the item gathers (指标分析).</summary>
        public List<Fxgc> FeeGatherItem { get; } = new List<Fxgc>();

        /// <summary>The materials the item gathers.</summary>
        public List<MaterialQuotetion> MaterialQuotetion { get; } = new List<MaterialQuotetion>();

        /// <summary>The other elements shown under the item.</summary>
        public List<Element> otherList { get; } = new List<Element>();

        /// <summary>The place of the item in the report.</summary>
        public XmReport XmReport { get; } = new XmReport();

        /// <summary>Whether the item is worked out from the project's features (工程特征) rather than its elements.</summary>
        public bool IsCalcEeatures { get; set; }

        /// <summary>The number of the item in its formula tree (工时项), as text.</summary>
        public string Id { get; set; }

        /// <summary>The kind of the item in the formula tree (基准 jz, 预计 yj).</summary>
        public GsxType DataType { get; set; }

        /// <summary>The text the items of a level are ordered by.</summary>
        public string DataComment { get; set; }
        #endregion
    }

    //分析项的统计结果
    public struct QdAnalzeItemResult
    {
        public double Je { get; set; }

        public double Sl { get; set; }

        public double ZBTZXSSl { get; set; }

    }

    /// <summary>
    /// 分析规则的定义部分：名称、变量、取值表达式、过滤条件和统计方式。
    /// QdAnalzeItem 在它之上保存分析范围和统计结果。
    /// </summary>
    public class QdAnalzeRule
    {
        /// <summary>规则名称</summary>
        public string Name { get; set; }

        /// <summary>说明</summary>
        public string Comment { get; set; }

        /// <summary>规则变量名，QdAnalzeFinder 按它查找规则</summary>
        public string Var { get; set; }

        /// <summary>规则的取值（可带单位）</summary>
        public string Value { get; set; }

        /// <summary>过滤条件，IsMatch 把它去空格并转大写后查找过滤器</summary>
        public string filter { get; set; }

        /// <summary>与 Fbcc 同时设置时，金额和数量取指标值（JeForzb、SlForzb），否则取造价值</summary>
        public bool Iszb { get; set; }

        public bool Fbcc { get; set; }

        /// <summary>是否计算金额</summary>
        public bool IsZbjs { get; set; }

        /// <summary>是否计算数量</summary>
        public bool IsZbsl { get; set; }

        /// <summary>单位换算比例，QdAnalzeFinder 第一次取值时由 Value 解析后缓存</summary>
        public decimal? GcDanweiRatio { get; set; }

        /// <summary>规则所绑定的配置项（如 EleRule、ZbGclItem）</summary>
        public object Config { get; set; }

        /// <summary>规则来源对象的附加信息（如 XmItemTag、HLItemTag）</summary>
        public object TagObj { get; set; }

        /// <summary>从配置载入时生成本项的规则</summary>
        public GsRule CoreRule { get; set; }
    }
}

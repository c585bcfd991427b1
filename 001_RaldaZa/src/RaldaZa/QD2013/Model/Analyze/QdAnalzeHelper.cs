/*
 * Maps a project's elements (catalogs, their bill items and the items' lines) onto a tree of
 * analysis items built from a rule configuration, runs those items to gather elements and compute
 * values, and evaluates bracketed formulas against the results. AddRoot, called from the Document
 * constructor or LoadRulesFromConfigByDoc, fills _elementsDictionary with one collector per
 * analysis type and creates the finders. AddConfigItem turns configured rules into QdAnalzeItem
 * nodes that AddNode registers in _analzeItems and _finder. AnalzeElement, AnalzeElement2 and
 * AutoAnalzeByParent walk the collected elements, pick items through GetMatched and filters, and
 * either run SingleAnalze or write saved template values through ProcessElementWithTemplate.
 * Computed values are shared through _cacheValue, keyed by item mark or bracketed name:
 * SingleAnalze and Prepare write it, CalcExpValue reads it before analysing anything, and Dispose
 * clears it with the collectors, items and finders.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using RaldaZa.Framework.Extension;

namespace RaldaZa.QD2013.Model.Analyze
{
    /// <summary>
    /// 清单分析帮助类
    /// </summary>
    public partial class QdAnalzeHelper : IDisposable, IMyEnumerable
    {
        /// <summary>
        /// Holds one catch-all item for each element type, written by NewOther.
        /// GetAnalzeItems(type) falls back to it when the type has no collector, AutoAnalzeByParent
        /// checks its keys, and GetSingleCatalogAnalzeHelper copies its Fxgc, CJC and DWGC entries
        /// to a single-catalog helper.
        /// </summary>
        private Dictionary<AnalzeElementType, QdAnalzeItem> _otherAnalzeItems = new Dictionary<AnalzeElementType, QdAnalzeItem>();

        /// <summary>
        /// 查找器
        /// </summary>
        private QdAnalzeFinder _finder;

        /// <summary>
        /// 本对象查找整套图纸
        /// </summary>
        private AnalzeFinder _rootfinder;

        /// <summary>
        /// 分析规则
        /// </summary>
        private List<QdAnalzeItem> _analzeItems = new List<QdAnalzeItem>();

        /// <summary>
        /// 预先计算的值规则
        /// </summary>
        private List<PrepareCalcedItem> _prepareCalcedItems;

        /// <summary>
        /// 映射配置对象
        /// </summary>
        private RaldaZa.QD2013.Model.Analyze.AnalzeConfig _curAnalzeConfig;

        /// <summary>
        /// 清理选项
        /// </summary>
        private ClearOption _clearOption;

        /// <summary>
        /// 图纸的元素字典
        /// </summary>
        private Dictionary<AnalzeElementType, FilteredElementCollector<Element>> _elementsDictionary = new Dictionary<AnalzeElementType, FilteredElementCollector<Element>>();

        /// <summary>
        /// 定额代码转换码  尽量使用批量调用 ,这个变量用来缓存
        /// </summary>
        private Dictionary<string, string> _dict;

        /// <summary>
        /// Values as text, keyed by item mark or bracketed name. SingleAnalze stores each run's
        /// ExecResult here and Prepare stores pre-calculated values. CalcExpValue reads an entry
        /// before analysing anything, so a cached value keeps being used until RemoveCacheAboutBl
        /// or Dispose removes it.
        /// </summary>
        private readonly Dictionary<string, string> _cacheValue = new Dictionary<string, string>();
        /// <summary>
        /// The arithmetic operators and brackets, one char each, created once for all instances.
        /// </summary>
        private static readonly char[] oprchars = "+-*/\\()".ToCharArray();

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="clearOption"></param>
        public QdAnalzeHelper(ClearOption clearOption = null)
        {
            // A null option makes Clear return without resetting anything, until SetClearOption
            // supplies one.
            this._clearOption = clearOption;
        }

        /// <summary>
        /// 特殊方法，获取单个分部的工程量计算帮助类
        /// </summary>
        /// <param name="docAnalzeHelper"></param>
        /// <param name="gcCatalog"></param>
        /// <returns></returns>
        public static QdAnalzeHelper GetSingleCatalogAnalzeHelper(QdAnalzeHelper docAnalzeHelper, GcCatalog gcCatalog)
        {
            // Both removal flags are off, so calling Clear on this single-catalog helper resets no
            // item.
            var help = new QdAnalzeHelper(new ClearOption() { IsRemoveOther = false, IsRemoveRuled = false });
            // On this fresh helper no pre-calculated items have been loaded, so PrepareCalcedItems
            // is null and Prepare returns without work.
            help.Prepare();
            // The whole-project finder is shared, not rebuilt. The new helper's own rule list and
            // collectors start empty; only this finder and the three catch-all items below are
            // carried over.
            help._rootfinder = docAnalzeHelper._rootfinder;
            // Only these three element types are copied. A type for which the parent never created
            // a catch-all item is skipped by TryGetValue.
            var items = new List<AnalzeElementType>() { AnalzeElementType.Fxgc, AnalzeElementType.CJC, AnalzeElementType.DWGC };
            items.ForEach(u =>
            {
                if (docAnalzeHelper._otherAnalzeItems.TryGetValue(u, out var analzeItem))
                {
                    // The same QdAnalzeItem instance is stored in both helpers, so changes made
                    // through either one are visible in the other.
                    help._otherAnalzeItems[u] = analzeItem;
                }
            });

            return help;
        }

        /// <summary>
        /// 单个元素导入到一个分析规则
        /// </summary>
        /// <param name="element"></param>
        public void ElementToAnalzeItem(Element element)
        {
            // The analysis type chooses the merge path. Bill items (Qdxm) and lines (HLProject)
            // can update an existing rule whose Mark equals their Code. Every other type, and any
            // item without such a rule, is appended as a new rule at the end.
            var type = ElementSqlHelper.GetAnalzeType(element);
            if (type == AnalzeElementType.Qdxm)
            {
                var xm = element as XmItem;
                // FirstOrDefault returns the first rule with this Mark, so when marks are
                // duplicated only the earliest rule is updated.
                var first = this.AnalzeItems.FirstOrDefault(item => item.Mark == xm.Code);
                if (first != null)
                {
                    // The bill item's properties are copied onto the rule (second argument true)
                    // before the old tag is read and replaced below.
                    xm.CopyPropertyTo(first, true);
                    // When the rule already carries an XmItemTag, that tag first receives the
                    // item's properties, its own tag values and its item list.
                    if (first.TagObj is XmItemTag otag)
                    {
                        xm.CopyPropertyTo(otag, false);
                        xm.CopyMyPropertyToMyTag(otag);
                        xm.CopyMyItemToList(otag);

                    }

                    // The element itself becomes the rule's tag, and the rule no longer refers to
                    // the earlier tag object.
                    first.TagObj = xm;
                    // Returning here skips the fallback add below, so a matched bill item never
                    // creates a second rule.
                    return;
                }
            }
            else if (type == AnalzeElementType.HLProject)
            {
                var hl = element as HLItem;
                var first = this.AnalzeItems.FirstOrDefault(item => item.Mark == hl.Code);
                if (first != null)
                {
                    // Works the same way as the bill-item merge above, using HLItemTag in place of
                    // XmItemTag.
                    hl.CopyPropertyTo(first, true);
                    if (first.TagObj is HLItemTag otag)
                    {
                        hl.CopyPropertyTo(otag, false);
                        hl.CopyMyPropertyToMyTag(otag);
                        hl.CopyMyItemToList(otag);

                    }

                    first.TagObj = hl;
                    return;
                }
            }

            // Fallback: a new rule whose Mark and Name are both the type's name. Several unmatched
            // elements of one type therefore produce several rules with the same Mark, and Mark
            // lookups such as the one above find only the first of them.
            this.AnalzeItems.Add(new QdAnalzeItem()
            {
                Type = type,
                Mark = type.ToString(),
                Name = type.ToString(),
                Comment = "非标准清单规则添加",
                TagObj = element
            });
        }

        /// <summary>
        /// 获取或设置映射集合
        /// </summary>
        public List<QdAnalzeItem> AnalzeItems
        {
            get { return this._analzeItems; }
            set
            {
                // Assigning null is ignored and keeps the current list. Any other list replaces it
                // by reference and is re-pointed at this helper's finder.
                if (value != null)
                {
                    this._analzeItems = value;
                    foreach (var item in this._analzeItems)
                    {
                        // Each rule's Root becomes _finder. If neither AddNode nor AddRoot has run
                        // yet, _finder is still null and the rules get a null Root.
                        item.Root = this._finder;
                    }
                }
            }
        }

        /// <summary>
        /// 获取图纸中的某种元素构件
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public IEnumerable<QdAnalzeItem> GetAnalzeItems(AnalzeElementType type)
        {
            // A type that has a collector is answered from its elements' PropertyValues, with
            // duplicates removed. AddRoot creates a collector for every enum value, so the
            // fallback below only serves helpers whose collectors were never filled, such as one
            // from GetSingleCatalogAnalzeHelper.
            if (_elementsDictionary.ContainsKey(type))
            {
                var elements = _elementsDictionary[type];
                return elements.PropertyValues.Distinct();
            }

            if (_otherAnalzeItems.ContainsKey(type))
            {
                var analzeItem = _otherAnalzeItems[type];
                // The catch-all item's gathered elements are cast with 'as', so any element that
                // is not a QdAnalzeItem appears as a null entry.
                return analzeItem.Items.Select(u => u as QdAnalzeItem);
            }

            // An unknown type gives an empty list, never null, so callers can enumerate the result
            // directly.
            return new List<QdAnalzeItem>();
        }

        /// <summary>
        /// 查找匹配分组的元素
        /// </summary>
        /// <param name="group"></param>
        /// <param name="catalog">要查找的清单 这时参数使用 </param>
        /// <returns></returns>
        public IEnumerable<QdAnalzeItem> GetAnalzeItems(string group, GcCatalog catalog = null)
        {
            // Resolves the group by identifier through _finder. AddNode adds every rule that has a
            // Var to that finder, and AddNode or AddRoot must have created the finder before this
            // call.
            return this._finder.GetItemsByIdentifier(group);
        }

        /// <summary>
        /// 获取图纸中的某个元素构件
        /// </summary>
        /// <param name="var"></param>
        /// <returns></returns>
        public QdAnalzeItem GetAnalzeItem(string var)
        {
            // A blank name gives null without querying the finder.
            if (!string.IsNullOrWhiteSpace(var))
            {
                var items = GetAnalzeItems(var)?.ToList();
                // Only a name that resolves to exactly one item is returned. Zero or several
                // matches both give null, so an ambiguous name is treated like a missing one.
                if (items?.Count == 1)
                {
                    return items.First();
                }
            }

            return null;
        }

        /// <summary>
        /// 从Config 加载
        /// </summary>
        /// <param name="rules"></param>
        /// <param name="level"></param>
        /// <param name="parentItem"></param>
        /// <param name="isQdDeMatch"></param>
        private void AddConfigItem(IEnumerable<GsRule> rules, int level, QdAnalzeItem parentItem = null, bool isQdDeMatch = false)
        {
            // Walks the configured rule tree depth first. It creates one item per rule, links the
            // item to parentItem and sets its level, starting at 0 for the top rules, while
            // isQdDeMatch passes unchanged to every descendant.
            foreach (GsRule rule in rules)
            {
                var eleRule = rule as EleRule;
                // An 'otherwise' rule, or a rule that is not an EleRule, gets an unnamed item.
                // Only an EleRule gets an item keyed by its Mark.
                var analzeItem = rule.OtherThen ? new QdAnalzeItem() : eleRule == null ? new QdAnalzeItem() : new QdAnalzeItem(eleRule.Mark);
                analzeItem.ParentItem = parentItem;
                analzeItem.Level = level;
                analzeItem.IsQdDeMatch = isQdDeMatch;
                // Only ordinary rules are attached to the tree and registered. An 'otherwise' item
                // is never registered, but it still acts as the parent of its own sub-rules in the
                // recursion below.
                if (!rule.OtherThen)
                {
                    // A top-level rule is hooked under the collector of its element type, filtered
                    // by the rule's expression. The indexer requires that collector to exist
                    // already, so the collectors must be filled before this runs.
                    if (level == 0)
                    {
                        // root ele
                        this._elementsDictionary[eleRule.Type].FilterXmPropExp(eleRule.Exp).AddRuleAndValue(rule).AddRootNodeValue(analzeItem);
                    }

                    // Below the top level, the rule is added to the parent and the new item
                    // becomes the parent's child node. At the top level parentItem is null and
                    // this line does nothing.
                    parentItem?.AddRuleAndValue(rule).AddRootNodeValue(analzeItem);
                    // Lists the item in _analzeItems and, when it has a Var, in _finder, creating
                    // the finder if needed.
                    this.AddNode(analzeItem);
                }

                // Sub-rules are processed one level deeper with this item as their parent, before
                // this rule's own CoreRule is set below.
                if (rule.Rules.Count > 0)
                {
                    this.AddConfigItem(rule.Rules, level + 1, analzeItem, isQdDeMatch);
                }

                if (rule.OtherThen)
                {
                    // An 'otherwise' rule is attached to the parent's first child node that has no
                    // NodeValue. First requires such a child to exist, and a top-level 'otherwise'
                    // rule has no parent and is skipped.
                    parentItem?.ChildNode.First(u => u.NodeValue == null).AddRuleAndValue(rule);
                }
                else
                {
                    // An ordinary item keeps its rule as CoreRule. CanAnalze reads CoreRule when
                    // NodeValue is not a GsRule.
                    analzeItem.CoreRule = rule;
                }
            }
        }

        /// <summary>
        /// 添加预计算进行映射的项,预计算可以把一个变量映射多个值,计算出一个可以身体值即可
        /// 通过预计算可以充分利用之前的属性面板数据
        /// </summary>
        /// <param name="aPrepareCalcItems"></param>
        private void AddPrepareCalcedItems(IEnumerable<PrepareCalcItem> aPrepareCalcItems)
        {
            // A null list leaves _prepareCalcedItems as it was, so Prepare keeps the items from an
            // earlier load or stays idle.
            if (aPrepareCalcItems != null)
            {
                // Each load replaces the list, which drops the pre-calculated items of any earlier
                // load.
                this._prepareCalcedItems = new List<PrepareCalcedItem>();
                foreach (var prepareCalcItem in aPrepareCalcItems)
                {
                    // Entries that are not PrepareCalcedItem are skipped without notice.
                    if (prepareCalcItem is PrepareCalcedItem itcalced)
                    {
                        PrepareCalcedItem previous = null;
                        // Each source item is split into up to two new items with the same Name.
                        // The first evaluates PreExp and the second evaluates Exp, and AddNext
                        // chains the second after the first.
                        if (itcalced.PreExp.IsNotNullOrWhiteSpace())
                        {
                            var firstTag = new PrepareCalcedItem
                            {
                                Name = itcalced.Name,
                                PreExp = itcalced.PreExp
                            };
                            previous = firstTag;
                            this._prepareCalcedItems.Add(firstTag);
                        }

                        if (itcalced.Exp.IsNotNullOrWhiteSpace())
                        {
                            var nextTag = new PrepareCalcedItem
                            {
                                Name = itcalced.Name,
                                PreExp = itcalced.Exp
                            };
                            // Without a PreExp, previous is null and the Exp item is added alone,
                            // with no predecessor.
                            previous?.AddNext(nextTag);
                            this._prepareCalcedItems.Add(nextTag);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 通过配置加载
        /// </summary>
        /// <param name="fa"></param>
        public void LoadRulesFromConfig(AnalzeConfig fa)
        {
            // A null config leaves the helper, its rules and its finders unchanged.
            if (fa != null)
            {
                this._curAnalzeConfig = fa;
                // Prepared items are loaded before the rule tree, and the config root is set last.
                this.AddPrepareCalcedItems(fa.PrepareCalcItems);
                this.AddConfigItem(fa.GsRuleList, 0);
                // The config resolves names through _finder, the same finder the registered items
                // use. If no rule was registered and AddRoot never ran, that finder is still null.
                fa.Root = this._finder;
            }
        }

        /// <summary>
        /// 通过配置加载并指定doc
        /// </summary>
        /// <param name="fa"></param>
        public void LoadRulesFromConfigByDoc(AnalzeConfig fa, Document doc)
        {
            if (fa != null)
            {
                this._curAnalzeConfig = fa;
                this.AddPrepareCalcedItems(fa.PrepareCalcItems);
                this.AddConfigItem(fa.GsRuleList, 0);
                // The config's Root is the whole-project finder that AddRoot builds from doc.
                // AddRoot also replaces the collector of every analysis type.
                fa.Root = AddRoot(doc);
            }
        }

        public void SavedZbAnalzeItems(Document _doc)
        {
        }

        /// <summary>
        /// 清除定额匹配结果
        /// </summary>
        private void ClearQdDeMatch()
        {
        }

        /// <summary>
        /// 设置清理的参数
        /// </summary>
        /// <param name="clearOption">清理参数</param>
        public void SetClearOption(ClearOption clearOption)
        {
            // Replacing the option only changes what the next Clear resets; nothing is reset here.
            this._clearOption = clearOption;
        }

        /// <summary>
        /// 清理其他数据 计算结果
        /// </summary>
        public void Clear()
        {
            // Without an option nothing is reset, not even items marked IsOtherKind.
            if (this._clearOption == null)
            {
                return;
            }

            foreach (var item in this._analzeItems)
            {
                // Configured rules are reset when IsRemoveRuled is set, and catch-all items
                // (IsOtherKind) when IsRemoveOther is set. With both flags set, every listed item
                // is reset.
                bool isneedClear = (this._clearOption.IsRemoveRuled && !item.IsOtherKind)
                    || (this._clearOption.IsRemoveOther && item.IsOtherKind);
                if (isneedClear)
                {
                    item.Reset();
                }
            }
        }

        /// <summary>
        /// 某个图元匹配的分析规则
        /// </summary>
        /// <param name="element">图元</param>
        /// <returns></returns>
        private IEnumerable<QdAnalzeItem> GetMatched(IAnalzeElement element)
        {
            // The finder's current element is set before filtering, so rule filters that read it
            // see this element. The returned query is deferred LINQ, so filtering happens only
            // when a caller enumerates it.
            this._finder.Element = element;

            // Only items whose NodeValue is an EleRule take part, and each rule's own Filter
            // decides whether the element matches.
            return from p in this.AnalzeItems
                   let value = p.NodeValue as EleRule
                   where value != null
                   let filter = value.Filter
                   where filter.IsMatched(element)
                   select p;
        }

        /// <summary>
        /// 创建其他的分析规则
        /// 只是临时创建了一个 计算规则,并对集合添加成功
        /// 基本上 这个规则的分组以及名称 和计算规则匹配
        /// </summary>
        /// <param name="type">图元类型</param>
        /// <returns></returns>
        private QdAnalzeItem NewOther(AnalzeElementType type)
        {
            // 其它
            var item = new QdAnalzeItem() { IsOtherKind = true };
            // The catch-all rule is an EleRule with OtherThen set, named and marked by the type.
            // For example, type Fxgc gets Name and Mark "Fxgc".
            item.AddRuleAndValue(new EleRule()
            {
                Name = type.ToString(),
                Type = type,
                Mark = type.ToString(),
                OtherThen = true
            });
            // AnalzeItems receives the result of AddRootNodeValue for a new node, while
            // _otherAnalzeItems keeps the outer item. A second call for the same type overwrites
            // the dictionary entry but leaves the first listed item in place.
            this.AnalzeItems.Add(item.AddRootNodeValue(new QdAnalzeItem() { Name = type.ToString() }));
            this._otherAnalzeItems[type] = item;
            return item;
        }

        /// <summary>
        /// 获取指定类型的图元转化为过滤器
        /// </summary>
        /// <param name="type"></param>
        /// <returns>过滤器</returns>
        public FilteredElementCollector<Element> GetElements(AnalzeElementType type)
        {
            // Returns null when the type has no collector. The lock matches the one AddRoot takes
            // while replacing collectors.
            FilteredElementCollector<Element> value;
            lock (this._elementsDictionary)
            {
                this._elementsDictionary.TryGetValue(type, out value);
            }

            return value;
        }

        /// <summary>
        /// 图元 => 分类  =>分析对象
        /// </summary>
        /// <param name="analzeItem"></param>
        /// <param name="analzeElementType"></param>
        /// <returns></returns>
        private IEnumerable<IAnalzeElement> TraversalElement(QdAnalzeItem analzeItem, AnalzeElementType analzeElementType)
        {
            // Lazily yields the item's own elements of the given type first, then those of each
            // child node, depth first. Elements are cast with 'as', so an entry that is not an
            // IAnalzeElement comes out as null.
            var newElements = analzeItem.GetElements(analzeElementType);
            foreach (var item in newElements)
            {
                yield return item as IAnalzeElement;
            }

            // 查找子项
            foreach (var child in analzeItem.ChildNode)
            {
                foreach (var items in TraversalElement(child, analzeElementType))
                {
                    yield return items;
                }
            }
        }

        /// <summary>
        /// 分析整个图纸
        /// </summary>
        /// <param name="gcCatalog">工程量清单</param>
        /// <param name="option">分析选项</param>
        public void AnalzeElement(GcCatalog gcCatalog, QdAnalzeOption option)
        {
            // 过滤程序
            ElementGroupFilter groupFilter = null;

            // Each optional filter is built only when its option is set. A filter that stays null
            // is skipped in the loop below, so blank options filter nothing.
            if (!string.IsNullOrWhiteSpace(option.Group))
            {
                groupFilter = new ElementGroupFilter(option.Group);
            }

            // 享用工程量文件路径隔离的功能
            ElementPathLevelFilter pathfilter = null;
            if (!string.IsNullOrWhiteSpace(option.SameLevelPath))
            {
                // Path filtering compares levels of the given path, and IsMaohao decides whether
                // an exact match is required.
                pathfilter = new ElementPathLevelFilter(option.SameLevelPath) { IsEqualCheck = option.IsMaohao };
            }

            // 清单项过滤规则
            ElementXmListTypeFilter xmListTypeFilter =
                null;
            // The flag chooses which catalog code the bill-item filter compares and with which
            // numeric level arguments; for example, Bmxm uses the catalog's own Code with 1 and
            // XjXm uses its ParentCode with 2. A flag not listed here, such as SameLevel, builds
            // no filter, so items are not filtered by bill-item type.
            switch (option.Flag)
            {
                case XmFilterItemFlag.Bmxm:
                    xmListTypeFilter = new ElementXmListTypeFilter(gcCatalog.Code, 1) { FlagTag = (int)option.Flag };
                    break;
                case XmFilterItemFlag.XjXm:
                    xmListTypeFilter = new ElementXmListTypeFilter(gcCatalog.ParentCode, 2) { FlagTag = (int)option.Flag };
                    break;
                case XmFilterItemFlag.XmAll:
                    xmListTypeFilter = new ElementXmListTypeFilter(gcCatalog.ParentCode, 0) { FlagTag = (int)option.Flag };
                    break;
                case XmFilterItemFlag.AnyXm:
                    // AnyXm is the only case that passes both the parent code and the catalog's
                    // own code, with levels 1 and 2.
                    xmListTypeFilter = new ElementXmListTypeFilter(gcCatalog.ParentCode, gcCatalog.Code, 1, 2) { FlagTag = (int)option.Flag };
                    break;
                case XmFilterItemFlag.DwDxgc:
                    xmListTypeFilter = new ElementXmListTypeFilter(gcCatalog.HLCode, 0) { FlagTag = (int)option.Flag };
                    break;
                case XmFilterItemFlag.DxgcOnly:
                    xmListTypeFilter = new ElementXmListTypeFilter(gcCatalog.Code, 2) { FlagTag = (int)option.Flag };
                    break;
                case XmFilterItemFlag.AnyXmInDwdxgc:
                    xmListTypeFilter = new ElementXmListTypeFilter(gcCatalog.ParentCode, 1, 2) { FlagTag = (int)option.Flag };
                    break;
            }

            // 改变大小工程量 输出
            foreach (var element in this._elementsDictionary.SelectMany(p => p.Value))
            {
                element.SetXmList(gcCatalog);

                // 自动递归子查询
                foreach (QdAnalzeItem item in this.GetMatched(element))
                {
                    // A matched item must pass the group, bill-item type and path filters, in that
                    // order. The first filter that rejects it moves on to the next item.
                    if (groupFilter != null)
                    {
                        if (!groupFilter.IsMatched(item))
                        {
                            continue;
                        }
                    }

                    if (xmListTypeFilter != null)
                    {
                        if (!xmListTypeFilter.IsMatched(item))
                        {
                            continue;
                        }
                    }

                    if (pathfilter != null)
                    {
                        if (!pathfilter.IsMatched(item))
                        {
                            continue;
                        }
                    }

                    // Each remaining item runs with a fresh default query, so runs do not share
                    // query state.
                    this.SingleAnalze(item, NewDefaultQuery());
                }
            }
        }

        private Tuple<Dictionary<string, ZbGsxItem>, Dictionary<string, ZbGsxItem>> BuildTemplateLookup(ZbGsTemplates template, bool isSetWgs)
        {
            // An empty template gives two empty dictionaries, so every later lookup in
            // ProcessElementWithTemplate misses and no element is changed.
            if (!template.Any())
                return new Tuple<Dictionary<string, ZbGsxItem>, Dictionary<string, ZbGsxItem>>(
                    new Dictionary<string, ZbGsxItem>(),
                    new Dictionary<string, ZbGsxItem>());

            // Maps each template entry by its bill item's Guid. When two entries share a Guid, the
            // later one wins because the indexer overwrites.
            Dictionary<string, ZbGsxItem> allItemsLookup = new Dictionary<string, ZbGsxItem>(template.Count());
            foreach (var item in template)
            {
                allItemsLookup[item.XmItem.Guid] = item;
            }

            // The second map keeps only the entries for which IsZbCost holds, keyed in the same
            // way, so it is a subset of the first.
            Dictionary<string, ZbGsxItem> customItemsLookup = new Dictionary<string, ZbGsxItem>();
            foreach (var item in template)
            {
                if (item.IsZbCost())
                {
                    customItemsLookup[item.XmItem.Guid] = item;
                }
            }

            return new Tuple<Dictionary<string, ZbGsxItem>, Dictionary<string, ZbGsxItem>>(allItemsLookup,
                customItemsLookup);
        }

        private void ProcessElementWithTemplate(IAnalzeElement al, Element p,
            Dictionary<string, ZbGsxItem> allItemsLookup,
            Dictionary<string, ZbGsxItem> customItemsLookup,
            bool isSetWgs,
            GcCatalog parent)
        {
            // An element whose bill-item Guid has no template entry is left untouched.
            if (!allItemsLookup.TryGetValue(al.ElementXmGuid, out var xm))
            {
                return;
            }

            ZbGsxItem s = null;
            // All three conditions must hold: the element has no child list, it is a GclItemTag,
            // and its core rule's XmGuid also has a template entry, which is stored in s. Because
            // && short-circuits, s stays null whenever failCollect is false.
            bool failCollect = !ElementSqlHelper.HaveChildList(p)
                               && (al is GclItemTag)
                               && (allItemsLookup.TryGetValue(((GclItemTag)al).CoreRule.XmGuid, out s));

            // 如果是组价并存的库或者 已经勾选用户修改的库
            bool cj = ElementSqlHelper.IsZbUsingCustomDb(p) || ElementSqlHelper.IsGjbcAndZj(p);

            // When both conditions hold, the value comes from the rule's template entry, and a
            // custom entry with the same DlmcId is preferred. Otherwise the entry for the
            // element's own Guid is written.
            if (failCollect && cj)
            {
                // FirstOrDefault picks the first custom entry with a matching DlmcId, in
                // dictionary enumeration order.
                var value = customItemsLookup.Values.FirstOrDefault(u => s.DlmcId == u.DlmcId);
                if (value != null)
                {
                    p.SetXmValue(ElementSqlHelper.GetXmListOf(p), value, parent);
                }
                else
                {
                    p.SetXmValue(ElementSqlHelper.GetXmListOf(p), s, parent);
                }

                // 补充报价情况 又瞬时工料机等 综合单价等
                ElementSqlHelper.SetBjqk(p);
            }
            else
            {
                p.SetXmValue(ElementSqlHelper.GetXmListOf(p), xm, parent);
            }
        }

        public void AnalzeElement2(GcCatalog gcCatalog, QdAnalzeOption option)
        {
            // A null option fails here immediately, before any element is touched.
            if (option == null)
                throw new ArgumentNullException(nameof(option));
            QdAnalzeHelper curHelper = null;
            // For these three flags, matching and traversal run on a single-catalog helper that
            // shares this helper's root finder and catch-all items. Every other flag uses this
            // helper.
            if (option.Flag == XmFilterItemFlag.SameLevel || option.Flag == XmFilterItemFlag.ChildOnly || option.Flag == XmFilterItemFlag.CurCatalogChild)
            {
                curHelper = QdAnalzeHelper.GetSingleCatalogAnalzeHelper(this, gcCatalog);
            }

            // The saved template and its two lookups are built once per call and reused for every
            // element.
            var template = GetSavedZbFaAndGsx(gcCatalog.Doc);

            bool isSetWgs = RaldaZaAccessService.IsSetWj(gcCatalog.Doc);

            var tuple = BuildTemplateLookup(template, isSetWgs);
            var allItemsLookup = tuple.Item1;
            var customItemsLookup = tuple.Item2;

            // 改变大小工程量 输出
            foreach (var element in this._elementsDictionary.SelectMany(p => p.Value))
            {
                element.SetXmList(gcCatalog);
                // The element loop always runs over this helper's collectors. Only matching and
                // traversal switch to the single-catalog helper.
                var theVariable = curHelper == null ? this : curHelper;
                {
                    foreach (QdAnalzeItem item in theVariable.GetMatched(element))
                    {
                        // Only items whose Config is a ZbGclItem marked IsBind are processed. The
                        // direct cast requires the Config of every matched item to be a ZbGclItem.
                        if (!((ZbGclItem)item.Config).IsBind)
                        {
                            continue;
                        }

                        // Every element gathered by the item and its child nodes, restricted to
                        // the item's own type, receives template values.
                        foreach (IAnalzeElement al in theVariable.TraversalElement(item, item.Type))
                        {
                            ProcessElementWithTemplate(al, (Element)al, allItemsLookup, customItemsLookup, isSetWgs,
                                gcCatalog);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 自动 分析
        /// </summary>
        /// <param name="gcCatalog"></param>
        /// <param name="option"></param>
        public void AutoAnalzeByParent(GcCatalog gcCatalog, QdAnalzeOption option, bool isparent = true)
        {
            // A null option fails before the template is read.
            if (option == null)
            {
                throw new ArgumentNullException(nameof(option));
            }

            var template = GetSavedZbFaAndGsx(gcCatalog.Doc);
            bool isSetWgs = RaldaZaAccessService.IsSetWj(gcCatalog.Doc);
            var tuple = BuildTemplateLookup(template, isSetWgs);
            var allItemsLookup = tuple.Item1;
            var customItemsLookup = tuple.Item2;

            // Handles one list of items. For each item, every element of the item's type that the
            // option accepts gets the catalog's item list, and then the item's whole gathered tree
            // is written from the template again.
            Action<IEnumerable<QdAnalzeItem>> AnalzeElement3 = items =>
            {
                foreach (var item in items)
                {
                    Action<QdAnalzeItem> action = item1 =>
                    {
                        Action<Element> action1 = p =>
                        {
                            p.SetXmList(gcCatalog);
                            foreach (var al in TraversalElement(item1, item1.Type))
                            {
                                ProcessElementWithTemplate(al, (Element)al, allItemsLookup, customItemsLookup, isSetWgs,
                                    gcCatalog);
                            }
                        };
                        // GetElements returns null for a type without a collector, and ?. then
                        // skips the item.
                        GetElements(item1.Type)?.Where(p => option.RuleOpen(p, item1)).ForEach(action1);
                    };
                    action(item);
                }
            };

            // Catch-all items are handled first, in the order Fxgc, DWGC, CJC, and each only when
            // a catch-all item exists for that type.
            if (this._otherAnalzeItems.ContainsKey(AnalzeElementType.Fxgc))
            {
                // GetAnalzeItems prefers the type's collector. Once AddRoot has run, these are the
                // collector's property values rather than the catch-all item's elements.
                var fx = this.GetAnalzeItems(AnalzeElementType.Fxgc);
                AnalzeElement3(fx);
            }

            if (this._otherAnalzeItems.ContainsKey(AnalzeElementType.DWGC))
            {
                var fx = this.GetAnalzeItems(AnalzeElementType.DWGC);
                AnalzeElement3(fx);
            }

            if (this._otherAnalzeItems.ContainsKey(AnalzeElementType.CJC))
            {
                var fx = this.GetAnalzeItems(AnalzeElementType.CJC);
                AnalzeElement3(fx);
            }

            // The group filter is built even for a blank group. The DW filter passes an element
            // only when the option's DwDxgcRuleOpen accepts it.
            ElementGroupFilter groupFilter = new ElementGroupFilter(option.Group);
            IFilteredElementCollector dwFilter = new ElementLambdaFilter(p => option.DwDxgcRuleOpen(p));

            // 分析工程量对象
            Action<IEnumerable<QdAnalzeItem>, IFilteredElementCollector> aemalzeElement = (items, collector2) =>
            {
                foreach (var item in items)
                {
                    // Null items and items whose group the option does not enable are skipped. A
                    // null item comes from the FirstOrDefault lookups below when no rule is bound
                    // to the catalog.
                    if (item == null || !this.CanAnalze(option, item))
                    {
                        continue;
                    }

                    Action<Element> action = p =>
                    {
                        p.SetXmList(gcCatalog);
                        foreach (var al in TraversalElement(item, item.Type))
                        {
                            var element = al as Element;
                            ProcessElementWithTemplate(al, element, allItemsLookup, customItemsLookup, isSetWgs,
                                gcCatalog);
                        }
                    };
                    // An element passes when the extra collector (if one is given), the group
                    // filter and the option all accept it.
                    GetElements(item.Type)?.Where(p => (collector2 == null || collector2.RuleOpen(p, null)) && ((IFilteredElementCollector)groupFilter).RuleOpen(p, item) && option.RuleOpen(p, item)).ForEach(action);
                }
            };

            // With isparent, the rule bound to the parent catalog's code is processed first, but
            // only for AnyXm, XmAll, DwDxgc and SameLevel. Its elements must also pass the DW
            // filter.
            if (isparent)
            {
                var parentItem = AnalzeItems.FirstOrDefault(
                    u => u.Config is EleRule rule && rule.XmGuid == gcCatalog.ParentCode.ToString());
                if (option.Flag == XmFilterItemFlag.AnyXm
                    || option.Flag == XmFilterItemFlag.XmAll
                    || option.Flag == XmFilterItemFlag.DwDxgc
                    || option.Flag == XmFilterItemFlag.SameLevel)
                {
                    aemalzeElement(Enumerable.Repeat(parentItem, 1), dwFilter);
                }
            }

            // The rule bound to the catalog's own code is processed for these eight flags, without
            // the DW filter.
            var analzeItem = AnalzeItems.FirstOrDefault(
                u => u.Config is EleRule rule && rule.XmGuid == gcCatalog.Code);
            if (option.Flag == XmFilterItemFlag.AnyXm
                   || option.Flag == XmFilterItemFlag.XmAll
                   || option.Flag == XmFilterItemFlag.DwDxgc
                   || option.Flag == XmFilterItemFlag.DxgcOnly
                   || option.Flag == XmFilterItemFlag.ChildOnly
                   || option.Flag == XmFilterItemFlag.CurCatalogChild
                   || option.Flag == XmFilterItemFlag.AnyXmInDwdxgc
                   || option.Flag == XmFilterItemFlag.SameLevel)
            {
                aemalzeElement(Enumerable.Repeat(analzeItem, 1), null);
            }

            // 子项
            if (option.Flag == XmFilterItemFlag.AnyXm && analzeItem != null)
            {
                // Only AnyXm also processes the rule's direct child nodes. Each child is passed as
                // its own item, so its whole subtree is traversed and each child is checked
                // against the option's groups separately.
                aemalzeElement(analzeItem.ChildNode, null);
            }
        }

        // 读取 库zbFA 和requset Zbgsx
        private ZbGsTemplates GetSavedZbFaAndGsx(Document _doc)
        {
            // For each saved scheme, the first requested entry with the same ZbId is taken.
            // Schemes without a match drop out through NotNull, so the result follows the order of
            // the saved schemes.
            var reservation = RaldaZaAccessService.GetRequestZbgsx(_doc);
            var saveFa = RaldaZaAccessService.GetSaveZbFa(_doc); // 有Zb规则才有这一个查询
            return saveFa.Select(t => reservation.FirstOrDefault(r => r.ZbId == t.ZbId)).NotNull().ToZbGsTemplates();
        }

        private bool CanAnalze(QdAnalzeOption option, IAnalzeElement al)
        {
            // A group missing from the option is not analysed; a group that is present uses its
            // stored flag.
            var flag = option.ContainsKey(al.Group);
            if (flag)
            {
                return option[al.Group];
            }

            return flag;
        }

        /// <summary>
        /// 对某个分析规则进行查询
        /// </summary>
        /// <param name="analzeItem"></param>
        /// <param name="query">查询参数</param>
        public void SingleAnalze(QdAnalzeItem analzeItem, IMyQuery query)
        {
            QdAnalzeHelper @this;
            // Locking the item serialises concurrent runs on it. The recursive calls below lock
            // the clone, which is a different object.
            lock (analzeItem)
            {
                // The query is added to the item before Exec, so the run sees it.
                analzeItem += query;
                @this = this;
                // On success, each executed item's result is cached under its Mark. On error, a
                // message names the item and its cache entry becomes "0", so later formulas read
                // zero instead of failing.
                analzeItem.Exec(new Action<QdAnalzeItem>(u => @this._cacheValue[u.Mark] = u.ExecResult), (e) =>
                {
                    NewMyMessageBox.OkTopIs($@"[{e}]构件或者公式值错误,请检查构件特征值是否正确", analzeItem.Mark);
                    @this._cacheValue[analzeItem.Mark] = 0 + "";
                });

                // Traversal is lazy and is only enumerated by the loop below, which runs after
                // Exec.
                var analzeItems = this.TraversalElement(analzeItem, analzeItem.Type);
                // The sub-analysis runs on a clone, so the original item keeps what Exec left. The
                // query's Reason is applied to the clone once with ^= and then with -= for each
                // traversed element.
                var newOne = analzeItem.MyClone();
                newOne ^= query.Reason;
                var newQuery = NewDefaultQuery();
                foreach (var elements in analzeItems)
                {
                    var element = elements as Element;
                    newOne -= query.Reason;

                    // Sub elements come from the element's item list for the catalog that the
                    // item's Root is. They are filtered by the clone's rules through
                    // GetSubElements and then by a fresh default query.
                    var list = this.GetSubElements(newOne, element.GetXmList(analzeItem.Root as GcCatalog)).Where(u => newQuery.RuleOpen(u, analzeItem));
                    foreach (var subElement in list)
                    {
                        // The clone is run again recursively, with the original query, once for
                        // each sub element found.
                        this.SingleAnalze(newOne, query);

                        // Line elements (HLItem) get only their own callback and skip the caching
                        // and gathering below for that sub element.
                        if (element is HLItem)
                        {
                            newOne.ExecCustomEventAfterAnalzeHL?.Invoke((HLItem)element);
                            continue;
                        }

                        // The type-specific callbacks run only while the general
                        // ExecCustomEventAfterAnalze is set. For a bill item that event is cleared
                        // first, so later sub elements of the same clone reach none of these
                        // callbacks.
                        if (newOne.ExecCustomEventAfterAnalze != null)
                        {
                            if (element is Dwgc)
                            {
                                newOne.ExecCustomEventAfterAnalzeDwgc?.Invoke((Dwgc)element);
                            }
                            else if (element is Fxgc)
                            {
                                newOne.ExecCustomEventAfterAnalzeFxgc?.Invoke((Fxgc)element);
                            }
                            else if (element is XmItem)
                            {
                                newOne.ExecCustomEventAfterAnalze = null;
                                newOne.ExecCustomEventAfterAnalzeXm?.Invoke((XmItem)element);
                            }
                        }

                        // The clone's latest result replaces the original item's cache entry, and
                        // the element is gathered by the clone once.
                        this._cacheValue[analzeItem.Mark] = newOne.ExecResult;
                        this.AddHL(element, newOne);
                    }
                }
            }
        }

        public List<Element> GetSubElements(QdAnalzeItem analzeItem, IEnumerable<Element> elements)
        {
            // Builds one filter for each of the item's rules whose Type is IsContained, 0 to 6, or
            // 10. Rules of any other type add no filter.
            var myFilters = new List<MyFilter>();
            var items = analzeItem.GetMyRule().ToList();
            foreach (var rule in items)
            {
                switch (rule.Type)
                {
                    case (int)EleType.IsContained:
                    case 0:
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                    case 5:
                    case 6:
                    case 10:
                        myFilters.Add(MyFilter.Create(rule.Type));
                        break;
                }
            }

            var result = new List<Element>();
            // Every element is tested against every filter, so one element can add several
            // results, one for each filter that returns an element. With no filters the result is
            // empty.
            foreach (var item in elements)
            {
                var superElement = item;
                foreach (var myFilter in myFilters)
                {
                    Element element = myFilter.IsMatched(superElement);
                    if (element != null)
                    {
                        result.Add(element);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// 添加根节点
        /// </summary>
        /// <param name="gcCatalog"></param>
        public void SetRootElement(GcCatalog gcCatalog)
        {
            // Only the root finder's document changes. _rootfinder must already exist, set by
            // AddRoot or GetSingleCatalogAnalzeHelper.
            this._rootfinder.Doc = gcCatalog.Doc;
        }

        /// <summary>
        /// 获取匹配的分析规则的值
        /// </summary>
        /// <param name="exp">表达式</param>
        /// <param name="defValue">错误的情况下返回的值</param>
        /// <returns>值或者错误时候 返回的默认值</returns>
        public string GetPropValue(string exp, string defValue = null)
        {
            // A failed evaluation gives defValue, which is null by default. A blank exp succeeds
            // and returns the trimmed text, or null for a null exp.
            return this.CalcExpValue(exp, out string value) ? value : defValue;
        }

        /// <summary>
        /// 获取匹配的分析规则的值
        /// </summary>
        /// <param name="name">规则名称</param>
        /// <param name="value">输入/输出值</param>
        /// <returns></returns>
        public bool GetValueByName(string name, ref string value, bool iszb = false)
        {
            // The ref value is overwritten with the result even when evaluation fails.
            var result = this.CalcExpValue(name, out var value2, iszb);
            value = value2;
            return result;
        }

        /// <summary>
        /// 获取匹配的分析规则的值
        /// </summary>
        /// <param name="name">规则名称</param>
        /// <returns></returns>
        public double GetValueAsFloatByName(string name, bool iszb = false)
        {
            // A failed evaluation and text that does not parse as a number both give 0.
            return this.CalcExpValue(name, out double value) ? value : 0;
        }

        /// <summary>
        /// 计算解析 ~!等自定义公式
        /// </summary>
        /// <param name="exp"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool CalcExpValue(string exp, out double value)
        {
            // value starts at 0, so every failure path returns false with value 0.
            value = 0;

            if (!this.CalcExpValue(exp, out string val))
            {
                return false;
            }

            // A blank expression evaluates successfully but does not parse as a number, so it
            // gives false.
            return double.TryParse(val, out value);
        }

        /// <summary>
        /// 计算解析 ~!等自定义公式
        /// </summary>
        /// <param name="exp"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool CalcExpValue(string exp, out string value, bool iszb = false)
        {
            // The result is the trimmed expression. A null or blank expression counts as success
            // and is returned unchanged (null stays null).
            value = exp is null ? null : exp.Trim();
            if (string.IsNullOrWhiteSpace(value))
            {
                return true;
            }

            // A bracket-enclosed expression is resolved name by name. Only the last '[' is used,
            // so for "[A]+[B]" the name is "B" and A is left for the recursive call.
            if (value.StartsWith("[") && value.EndsWith("]"))
            {
                // 获取上一个 [] 括号
                int value2 = value.LastIndexOf("[");
                int endIndex = value.IndexOf("]", value2);
                var str = value.Substring(value2 + 1, endIndex - value2 - 1);
                // A cached value is substituted and the expression evaluated again. For example,
                // with H cached as "3", "[A]*[H]" becomes "[A]*3", which no longer ends with ']'
                // and goes to the regex branch for A.
                if (_cacheValue.ContainsKey(str))
                {
                    var val = _cacheValue[str];
                    value = value.Replace($"[{str}]", val);
                    return this.CalcExpValue(value, out value);
                }

                // 表达式
                var oldexp = exp;
                // The replacer is built from the original expression and is used only on the
                // cache-computable path below.
                var replActor = MyReplacer.Create(oldexp);

                // 从底层往上计算
                var list = this.GetAnalzeItems(str).Select(u => u as QdAnalzeItem).NotNull();
                // With no root finder yet, the root document is taken from the first item of the
                // ToFsgzItem group, which therefore must resolve. The first candidate is then run
                // twice, first as a deep clone and then itself, so the cache ends with the item's
                // own result and the recursion reads it from there.
                if (this._rootfinder == null && list.Any())
                {
                    var item = list.First();
                    var clone = item.MyClone(true);
                    var item2 = GetAnalzeItems(AnalzeGroup.ToFsgzItem, null);
                    {
                        SetRootElement(item2.First().Root as GcCatalog);
                    }
                    SingleAnalze(clone, NewDefaultQuery());
                    _cacheValue[str] = clone.ExecResult;
                    SingleAnalze(item, NewDefaultQuery());
                    _cacheValue[str] = item.ExecResult;
                    return CalcExpValue(value, out value);
                }

                // Groups the candidates by their ZbGclItem config and collects each group's
                // gathered elements, without duplicates, as property getters.
                var dict = list.Where(u => u != null).GroupBy(u => u.Config as ZbGclItem).ToDictionary(u => u.Key, u => u.SelectMany(e => e.Items.Cast<Element>().ToList()).Distinct().Select(p => p as IPropertyGetter));
                var config = this._curAnalzeConfig;
                // Every branch inside this loop returns, so only the first candidate item is ever
                // evaluated.
                foreach (var item in list)
                {
                    // For an item that can be computed from the cache, the first element gathered
                    // under its config supplies property values through the current config. The
                    // substituted expression is calculated at once and cached under the name.
                    if (item.IsCanCalcByCache())
                    {
                        if (dict != null && dict.TryGetValue(item.Config as ZbGclItem, out var value3))
                        {
                            Element e = value3.FirstOrDefault() as Element;
                            value = replActor.Replace(item, p =>
                            {
                                config.GetValue(p, e, out string propValue);
                                return propValue;
                            });

                            this._cacheValue[str] = value = value.CalcExpression(); // 立即计算
                            value = value.Replace($"[{str}]", value);
                            return CalcExpValue(value, out value);
                        }
                    }

                    // Otherwise, a name that resolves to exactly one item is evaluated with
                    // CalcAndValue. A non-null result is cached and substituted.
                    var calcedValue = this.GetAnalzeItem(str)?.CalcAndValue();
                    if (calcedValue != null)
                    {
                        this._cacheValue[str] = calcedValue;
                        value = value.Replace($"[{str}]", this._cacheValue[str]);
                        return this.CalcExpValue(value, out value);
                    }
                    else
                    {
                        // Failing that, the item is executed, and each executed item's
                        // CalcAndValue is cached under its Mark. Errors are only reported, and
                        // only for items that AnalzeGroup.IsGclLiang accepts.
                        item.Exec(new Action<QdAnalzeItem>(u => this._cacheValue[u.Mark] = u.CalcAndValue()), (err) =>
                        {
                            if (AnalzeGroup.IsGclLiang(item))
                            {
                                NewMyMessageBox.OkTopIs($@"按照配置[{this._curAnalzeConfig.TagObj.Name}]中的构件名为[{item.Name}]公式值计算错误,导致该规则不能应用,请检查构件名称是否和当前图纸匹配", item.Mark);
                            }
                        });

                        // The name's value is then read as an EleState up to three times. Unknow
                        // stops reading, Close stands for 0 and Open for 1 in the expression; any
                        // other state reads again, and after three reads the item's ExecResult is
                        // used.
                        for (int i = 0; i < 3; i++)
                        {
                            var state = (EleState)Helper.Base.Convert(this.GetPropValue(str), 0);
                            if (state == EleState.Unknow)
                            {
                                break;
                            }

                            if (state == EleState.Close)
                            {
                                value = value.Replace($"[{str}]", "0");
                                return this.CalcExpValue(value, out value);
                            }

                            if (state == EleState.Open)
                            {
                                value = value.Replace($"[{str}]", "1");
                                return this.CalcExpValue(value, out value);
                            }
                        }

                        // The item's ExecResult is cached under the name and substituted for the
                        // bracketed name.
                        this._cacheValue[str] = item.ExecResult;
                        value = value.Replace($"[{str}]", item.ExecResult);
                        return this.CalcExpValue(value, out value);
                    }
                }

                // Reached only when no candidate item exists, and the name then counts as 0.
                value = value.Replace($"[{str}]", "0");
            }
            else if (!(value.ToCharArray().IsNumbericAndOprator()))
            {
                bool issuccess = true;
                // Expressions containing anything other than digits and operators have each
                // bracketed name replaced by its value through GetValueByName, with iszb passed
                // on. For example, with W = "1.5", "[W]*2" becomes "1.5*2" and is calculated to 3.
                value = Regex.Replace(value, @"\[(.*?)\]", m =>
                {
                    string @out = null;
                    if (!this.GetValueByName(m.Result("$1"), ref @out, iszb))
                    {
                        // A name that fails marks the whole expression as failed. Its placeholder
                        // becomes "0" only so the replacement can finish.
                        issuccess = false;
                        return "0";
                    }

                    return @out;
                });

                if (issuccess)
                {
                    // Uses the text overload, so the calculated text is returned as it is and this
                    // branch reports success.
                    value = this.DirectCalcExpValue(value);
                }
                else
                {
                    return false;
                }
            }
            else
            {
                // A plain numeric expression is calculated directly and succeeds only if the
                // result parses as a double.
                return this.DirectCalcExpValue(exp.Trim(), out value);
            }

            return true;
        }

        /// <summary>
        /// 删除缓存信息
        /// </summary>
        /// <param name="item"></param>
        public void RemoveCacheAboutBl(QdAnalzeItem item)
        {
            // Removing the mark makes the next CalcExpValue for it recompute instead of reading
            // the cache. A mark that is not cached is simply ignored.
            _cacheValue.Remove(item.Mark);
        }

        /// <summary>
        /// 获取值
        /// </summary>
        /// <param name="exp">表达式</param>
        /// <param name="defValue">错误的情况下返回的值</param>
        /// <returns>值</returns>
        public string CalcExpValue(string exp, string defValue = "", bool iszb = false)
        {
            // Unlike the bool overload, blank input gives defValue here instead of the blank text.
            if (string.IsNullOrWhiteSpace(exp))
            {
                return defValue;
            }

            if (this.CalcExpValue(exp, out string value, iszb))
            {
                return value;
            }
            else
            {
                return defValue;
            }
        }

        /// <summary>
        /// 预处理 F3 的情况下  和 直接读取自定义分析配置的情况下需要
        /// </summary>
        public void Prepare()
        {
            // 算量规则 内部可能需要一些通用属性 比如 窗宽 窗高 窗台高
            if (this.PrepareCalcedItems != null)
            {
                // All pre-calculated items are re-run for at most 30 rounds, so values that depend
                // on one another can settle. The loop stops early once no item has CalcedItems
                // left.
                int count = 0;
                int maxcount = 30;
                while (true && count < maxcount)
                {
                    this.PrepareCalcedItems.ForEach(
                    i =>
                    {
                        // 对计算表达式  ${GZJ0023} 直接替换为 {1.23}
                        string _Preexp = string.Empty;
                        // A chained item (IsNext) reads its predecessor's value as a number under
                        // the shared Name (0 on failure) and formats it into the expression. A
                        // first item evaluates its PreExp and keeps the raw text when that
                        // evaluation fails.
                        if (i.IsNext)
                        {
                            var prevalue = this.GetValueAsFloatByName(i.Name);

                            _Preexp = @"[${1}]".FormatEx(prevalue);
                        }
                        else
                        {
                            if (!this.GetValueByName(i.PreExp, ref _Preexp))
                            {
                                _Preexp = i.PreExp;
                            }
                        }

                        // 表达式 替换为 真实的数值 然后计算表达式的值  i.Name 是参考系数
                        string value;
                        // A failed evaluation is shown in a message box, and the value is still
                        // cached under the item's Mark.
                        if (!this.CalcExpValue(_Preexp, out value)) // 预算时候计算这个公式
                        {
                            MessageBox.Show($@"预处理公式计算错误:{_Preexp},请检查.{value}");
                        }

                        this._cacheValue[i.Mark] = value;
                    });
                    // The loop ends when every item's CalcedItems is empty. Otherwise another
                    // round runs, up to the 30-round limit.
                    if (PrepareCalcedItems.All(u => u.Items.CalcedItems.Count == 0))
                    {
                        break;
                    }

                    count++;
                }
            }
        }

        /// <summary>
        /// 预计算的项目
        /// </summary>
        public List<PrepareCalcedItem> PrepareCalcedItems => this._prepareCalcedItems;

        /// <summary>
        /// 销毁
        /// </summary>
        public void Dispose()
        {
            // The collectors are emptied first. The catch-all items, listed rules and
            // pre-calculated items then each have their gathered elements, finders and config
            // tables cleared.
            this._elementsDictionary.Clear();

            if (this._otherAnalzeItems != null)
            {
                foreach (var item in this._otherAnalzeItems.Values)
                {
                    // A bill item tagged on a catch-all item stops being marked as an analysis
                    // root.
                    if (item.TagObj is XmItem xm)
                    {
                        xm.IsAnalzeRoot = false;
                    }

                    item.Items.Clear();
                    item.Finder.Clear();
                    item.AnalzeConfig.ClearHashTable();
                    item.Clean();
                }
            }

            this._analzeItems.ForEach(u =>
            {
                u.Items.Clear();
                u.Finder.Clear();
                u.AnalzeConfig.ClearHashTable();
                u.Clean();
            });
            // The current config's table is cleared too, but the config stays referenced.
            this._curAnalzeConfig?.ClearHashTable();

            this.PrepareCalcedItems?.ForEach(u =>
            {
                u.Items.Clear();
                u.Finder.Clear();
                u.AnalzeConfig.ClearHashTable();
                u.Clean();
            });

            // The pre-calculated list is emptied but stays allocated. The cache is cleared last,
            // so later lookups start with no stored values.
            this._prepareCalcedItems?.Clear();
            this._finder?.Clear();
            this._rootfinder?.Clear();
            this._cacheValue.Clear();
        }

        // Plain values the callers read and write; each keeps the value last set.
        public string Gsfa { get; set; }

        /// <summary>
        /// The helper of the project: its elements (catalogs, bill items, lines) by analysis type, and the finder of
        /// the whole project.
        /// </summary>
        public QdAnalzeHelper(Document doc, ClearOption clearOption = null)
            : this(clearOption)
        {
            // Chains to the option constructor first. With a null document, no collectors or
            // finders are built, so _elementsDictionary stays empty and both finders stay null.
            this._doc = doc;
            if (doc != null)
                AddRoot(doc);
        }

        #region 指标分析 (QdAnalyze.ZbProjectHelper)
        // The project of the helper (the Document constructor's).
        private readonly Document _doc;

        // The analysis item of each element asked for (GetAnalzeItem(Element)), in the order asked.
        private readonly Dictionary<Element, QdAnalzeItem> _elementItems = new Dictionary<Element, QdAnalzeItem>();

        /// <summary>
        /// The projects the helper analyses: its project.
        /// </summary>
        public IEnumerable<Document> Docs
        {
            // Gives an empty sequence without a project, otherwise exactly that one project.
            get { return _doc == null ? new Document[0] : new[] { _doc }; }
        }

        /// <summary>
        /// The values of the project's environment (指标环境值) by path.
        /// </summary>
        public AnalzeData da { get; } = new AnalzeData();

        /// <summary>
        /// The coefficients (系数) the analysis worked out, by the catalog and kind of their record.
        /// </summary>
        public AnalzeCoefficients MA { get; } = new AnalzeCoefficients();

        /// <summary>
        /// The analysis item of the element (made once): named by it, its variable the element's WBS number; it
        /// gathers the element, so that its amount (Je) and quantity (Sl) are the element's (a catalog's amount its HJ).
        /// </summary>
        public QdAnalzeItem GetAnalzeItem(Element element)
        {
            if (element == null)
                return null;
            QdAnalzeItem item;
            // Each element gets one item, reused on later calls, so repeated calls return the same
            // instance.
            if (_elementItems.TryGetValue(element, out item))
                return item;
            // The item's mark is the element's Code, and its variable falls back to the Code when
            // the WBS number is null.
            item = new QdAnalzeItem(element.Code)
            {
                Name = element.Name,
                Var = element.GcBhWbs ?? element.Code,
                TagObj = element,
                IsZbjs = true,
                IsZbsl = true,
            };
            // ReportIndex is the number of items created before this one, so the first element
            // asked for gets 0 and the second gets 1.
            item.XmReport.ReportIndex = _elementItems.Count;
            var catalog = element as GcCatalog;
            if (catalog != null)
                item.gcCatalog = catalog;
            // The element is added to every collection its runtime type qualifies for, so one
            // element can end up in several.
            if (element is IAnalzeElement)
                item.Add((IAnalzeElement)element);
            if (element is Fxgc)
                item.FeeGatherItem.Add((Fxgc)element);
            if (element is MaterialQuotetion)
                item.MaterialQuotetion.Add((MaterialQuotetion)element);
            // The item is marked analysed only after its collections have been filled.
            item.SetAnalzeed(true);
            _elementItems[element] = item;
            return item;
        }

        /// <summary>
        /// Works the totals of the analysis items out again.
        /// </summary>
        public void TotalZb()
        {
            // Only items created by GetAnalzeItem(Element) are affected. Each has its analysed
            // flag set off and then on again.
            foreach (var item in _elementItems.Values)
            {
                item.SetAnalzeed(false);
                item.SetAnalzeed(true);
            }
        }

        /// <summary>
        /// Takes the project's coefficients up again: the totals are worked out anew.
        /// </summary>
        public void SyncProjectXtz()
        {
            // Has the same effect as TotalZb.
            TotalZb();
        }

        /// <summary>
        /// The amount of the single project's quantities (工程量金额): the amount of its bill items.
        /// </summary>
        public double GetDxgcGclJe(Dxgc dxgc)
        {
            // A null project counts as 0.
            return dxgc == null ? 0 : dxgc.HJ;
        }

        /// <summary>
        /// The quantity (工程量) of the single project (its properties' GCL).
        /// </summary>
        public double GetDxgcGclValue(Dxgc dxgc)
        {
            // A null project counts as 0.
            return dxgc == null ? 0 : dxgc.GetHjYl();
        }

        /// <summary>
        /// Gives the coefficient records of the sub-item work that the condition picks the value, and keeps it
        /// among the values.
        /// </summary>
        public void SetGcZbValue(Fxgc fxgc, Dictionary<string, double> values, double value, Func<GcZbGongshiItem, bool> condition)
        {
            // A null work changes neither the records nor the values.
            if (fxgc == null)
                return;
            foreach (var record in fxgc.Gcgl.Where(condition))
            {
                record.Value = value;
                // The key joins the work's WBS number and the record's kind with a colon, so WBS
                // "1.2" and kind K give "1.2:K". A later record with the same key overwrites the
                // value.
                values[fxgc.GcBhWbs + ":" + record.Gcgllx] = value;
            }
        }

        /// <summary>
        /// Gives the coefficient records of the sub-item work that the condition picks the value and the formula
        /// (its text), which becomes the latest formula of the work's index.
        /// </summary>
        public void SetGcZbGs(Fxgc fxgc, Dictionary<string, double> values, double value, string formula, Func<GcZbGongshiItem, bool> condition)
        {
            if (fxgc == null)
                return;
            foreach (var record in fxgc.Gcgl.Where(condition))
            {
                record.Value = value;
                record.GcStr = formula;
                values[fxgc.GcBhWbs + ":" + record.Gcgllx] = value;
            }
            // The formula is appended once per call, even when the condition picked no record.
            fxgc.GcZbGgs.Add(new GcZbGgsItem { GcZbGs = formula });
        }

        /// <summary>
        /// The value of the formula with each name in brackets standing for the argument (the argument for a blank
        /// formula; 0 when it gives no number).
        /// </summary>
        public double Eval(string formula, double argument)
        {
            // Every bracketed name stands for the argument.
            return Eval(formula, argument, name => true);
        }

        public double Eval(string formula, double argument, Element element)
        {
            // Every bracketed name stands for the argument, as in the two-argument overload.
            return Eval(formula, argument, name => true);
        }

        /// <summary>
        /// The value of the formula with the names in brackets the condition picks standing for the argument, the
        /// others for 0 (the argument for a blank formula; 0 when it gives no number).
        /// </summary>
        public double Eval(string formula, double argument, Func<string, bool> isArgument)
        {
            // A blank formula returns the argument itself, without calculating anything.
            if (string.IsNullOrWhiteSpace(formula))
                return argument;
            // For example, "[L]*[W]" with argument 2 and a condition that accepts only L becomes
            // "2*0", which gives 0.
            string exp = Regex.Replace(formula, @"\[(.*?)\]", m => isArgument(m.Groups[1].Value) ? argument.ToString() : "0");
            double value;
            // Calculated text that does not parse as a double gives 0.
            return double.TryParse(exp.CalcExpression(), out value) ? value : 0;
        }

        /// <summary>
        /// The fee gathering (费用汇总) of the fee value: a rate for each fee item, 0 to start.
        /// </summary>
        public Dictionary<MappingFeeItem, FeeGatherRate> GetFeeGather(FeeValue feeValue)
        {
            // Each MappingFeeItem value gets its own new FeeGatherRate.
            return Enum.GetValues(typeof(MappingFeeItem)).Cast<MappingFeeItem>().ToDictionary(k => k, k => new FeeGatherRate());
        }

        /// <summary>
        /// The fee rate of a fee gathering: the sum of its items' rates.
        /// </summary>
        public double GetFeeRate(Dictionary<MappingFeeItem, FeeGatherRate> gather, double xzqd)
        {
            // A null gathering gives 0, and an empty one sums to 0.
            return gather == null ? 0 : gather.Values.Sum(r => r.Rates);
        }

        /// <summary>
        /// The environment value of the code (a number; 0 without).
        /// </summary>
        public double EvalEnv(string code, Element element)
        {
            double value;
            // The value is looked up by code in da and parsed from its text. A missing or
            // non-numeric value gives 0.
            object found = da.FindValue(code);
            return found != null && double.TryParse(found.ToString(), out value) ? value : 0;
        }
        #endregion

        /// <summary>
        /// Adds the item to the helper's rules; it reads its values through the helper's finder.
        /// </summary>
        private void AddNode(QdAnalzeItem item)
        {
            // The rule finder is created on first registration, so items can be registered before
            // AddRoot runs.
            if (this._finder == null)
                this._finder = new QdAnalzeFinder(new List<QdAnalzeItem>());
            item.Root = this._finder;
            // The Contains check keeps an item from being listed twice.
            if (!this._analzeItems.Contains(item))
                this._analzeItems.Add(item);
            // Only items with a Var are added to the finder. Others are listed but cannot be found
            // through GetAnalzeItems(string).
            if (item.Var != null)
                this._finder.Add(item);
        }

        /// <summary>
        /// The project's elements (its catalogs, their bill items and the items' lines) become the helper's
        /// collectors, one for each analysis type (an empty one for a type without); returns the finder of the
        /// whole project (the root finder).
        /// </summary>
        private AnalzeFinder AddRoot(Document doc)
        {
            // Every analysis type starts with an empty list, so each type gets a collector even
            // when it has no elements.
            var byType = new Dictionary<AnalzeElementType, List<Element>>();
            foreach (AnalzeElementType type in Enum.GetValues(typeof(AnalzeElementType)))
                byType[type] = new List<Element>();
            // Sorts each element into the list of its analysis type.
            Action<Element> add = e => byType[ElementSqlHelper.GetAnalzeType(e)].Add(e);
            // For each descendant, the descendant itself, then each of its bill items, then each
            // of that item's lines are added. Null item or line lists are skipped.
            doc.ForEachDescendants(c =>
            {
                add(c);
                if (c.XmItems == null)
                    return;
                foreach (XmItem xm in c.XmItems)
                {
                    add(xm);
                    if (xm.HLItems == null)
                        continue;
                    foreach (HLItem hl in xm.HLItems)
                        add(hl);
                }
            });
            // Collectors are replaced under the same lock that both GetElements methods take, and
            // an earlier collector for a type is overwritten.
            lock (this._elementsDictionary)
            {
                foreach (var pair in byType)
                    this._elementsDictionary[pair.Key] = new FilteredElementCollector<Element>(doc, pair.Value);
            }
            // An existing rule finder is kept, but a new root finder bound to doc is created on
            // every call.
            if (this._finder == null)
                this._finder = new QdAnalzeFinder(new List<QdAnalzeItem>());
            this._rootfinder = new QdAnalzeFinder(new List<QdAnalzeItem>()) { Doc = doc };
            return this._rootfinder;
        }

        /// <summary>
        /// The analysis rules the element matches (none for an element the analysis does not take).
        /// </summary>
        private IEnumerable<QdAnalzeItem> GetMatched(Element element)
        {
            // An element that is not an IAnalzeElement is passed on as null.
            return this.GetMatched(element as IAnalzeElement);
        }

        /// <summary>
        /// Whether the option analyses the item's group (the group of its rule); a group the option does not name is
        /// not analysed.
        /// </summary>
        private bool CanAnalze(QdAnalzeOption option, QdAnalzeItem item)
        {
            // The group comes from NodeValue when it is a GsRule, otherwise from CoreRule. With
            // neither, the group is null.
            var rule = item.NodeValue as GsRule ?? item.CoreRule;
            string group = rule == null ? null : rule.Group;
            // The group must be present in the option and enabled there.
            return option.ContainsKey(group) && option[group];
        }

        /// <summary>
        /// The element (a sub element the item was analysed with) is gathered by the item.
        /// </summary>
        private void AddHL(Element element, QdAnalzeItem item)
        {
            var analzed = element as IAnalzeElement;
            // Elements that are not IAnalzeElement, and elements already gathered, are skipped, so
            // each element is added to an item at most once.
            if (analzed != null && !item.Items.Contains(analzed))
                item.Add(analzed);
        }

        /// <summary>
        /// The query an analysis starts with: the helper's elements that have a code.
        /// </summary>
        private IMyQuery NewDefaultQuery()
        {
            // A new query is created on every call, so callers never share one.
            return new MyQuery(this, AnalzeCLGC.FILTER_TYPE_WITHCODE);
        }

        /// <summary>
        /// The helper's elements of the analysis type named (all for a blank name).
        /// </summary>
        IEnumerable<Element> IMyEnumerable.GetElements(string group)
        {
            lock (this._elementsDictionary)
            {
                // The group is compared with each type's enum name. ToList inside the lock takes a
                // snapshot, so callers enumerate it after the lock is released without touching
                // the dictionary again.
                return this._elementsDictionary.Where(p => string.IsNullOrWhiteSpace(group) || p.Key.ToString() == group).SelectMany(p => p.Value).ToList();
            }
        }

        /// <summary>
        /// The value of an expression of numbers and operators (the expression as it is when it is none).
        /// </summary>
        public string DirectCalcExpValue(string exp)
        {
            // Returns whatever text CalcExpression produces, without checking that it is a number.
            return exp.CalcExpression();
        }

        /// <summary>
        /// The value of an expression of numbers and operators; false when it gives no number.
        /// </summary>
        public bool DirectCalcExpValue(string exp, out string value)
        {
            value = exp.CalcExpression();
            double number;
            // Succeeds only when the calculated text parses as a double in the current culture.
            return double.TryParse(value, out number);
        }
    }
}

/*
 * Runs the index analysis for one Document and its GcCatalog tree, and builds the rows that the
 * analysis views show. The constructor keeps the document, builds one ProviderJzrw per catalog in
 * providerList keyed by GcBhWbs, and by default runs Analze. SetCatalog runs first in Analze,
 * JjZbAnalze and AnalzeReload; it hands each provider the shared AnalzeHelper, the document, its
 * catalog and the Gsfa config. The Zb*List getters build their rows once, from AnalzeHelper's
 * analysis items and the document, give each row a GetColor color, and then keep that first
 * result. Parse ties these together: it sets the scheme name, reanalyses, and writes the unit
 * amounts, the total and the cost per area into the two DecTables.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.Analyze;
using QdAnalze.Provider;

namespace QdAnalyze
{
    /// <summary>
    /// 创建一个新的类，以处理ZbProject中的一些计算统计相关动作
    /// 因为ZbProject过于基础
    /// ZbProjectHelper使用成为一种方式
    /// </summary>
    public partial class ZbProjectHelper : IDisposable
    {
        /// <summary>
        /// Stays null until Gsfa is first read, then holds the config read from the JSON file under
        /// Configs/ZbConfigs.
        /// </summary>
        private AnalzeConfig _Gsfa;
        public AnalzeConfig Gsfa
        {
            get
            {
                // The field is assigned before ReLoadZbFa runs. The Gsfa reads inside ReLoadZbFa
                // therefore see a non-null field and do not load the file a second time.
                if (_Gsfa == null)
                {
                    _Gsfa = DoSerConsole.Instance.DoReplaceInZb(new DoSerProperty
                    {
                        PathRoot = "Configs/ZbConfigs/analyzeConfig.json"
                    }).MyToObject<AnalzeConfig>();
                    ReLoadZbFa();
                }
                return _Gsfa;
            }
        }

        /// <summary>
        /// Resolves the scheme name as follows. A non-empty CurFaName wins. Otherwise the first
        /// config item's Value is taken, and the project's DefaultAnalyzeMode replaces it when that
        /// is non-empty, because it is checked second. Example: CurFaName empty, first item "A",
        /// DefaultAnalyzeMode "B" gives "B". AnalzeReload passes the result to AnalzeHelper.Gsfa.
        /// </summary>
        string gsfa
        {
            get
            {
                string result = CurFaName;
                if (string.IsNullOrEmpty(result))
                {
                    if (Gsfa != null)
                    {
                        result = Gsfa.Items.FirstOrDefault().Value;
                    }
                    //工程设置设定
                    if (doc != null && !string.IsNullOrEmpty(doc.SystemSetting.BusinessData.DefaultAnalyzeMode))
                    {
                        result = doc.SystemSetting.BusinessData.DefaultAnalyzeMode;
                    }
                }
                return result;
            }
        }

        public string CurFaName { get; private set; }
        public string StatisticsReport { get; }

        /// <summary>
        /// Disposes each non-null provider. The providerList dictionary keeps its entries.
        /// </summary>
        public void Dispose()
        {
            foreach (var item in providerList.Where(p => p.Value != null))
            {
                item.Value.Dispose();
            }
        }

        /// <summary>
        /// Calls ReLoad on the field directly, so _Gsfa must already be assigned; the Gsfa getter
        /// assigns it first. CurFaName is filled only while it is empty, with the same precedence
        /// as gsfa: the config's first value, then the project default over it. A name set by Parse
        /// is kept.
        /// </summary>
        public void ReLoadZbFa()
        {
            _Gsfa.ReLoad();
            if (string.IsNullOrEmpty(CurFaName))
            {
                if (Gsfa != null)
                {
                    CurFaName = Gsfa.Items.FirstOrDefault().Value;
                }
                //工程设置设定
                if (doc != null && !string.IsNullOrEmpty(doc.SystemSetting.BusinessData.DefaultAnalyzeMode))
                {
                    CurFaName = doc.SystemSetting.BusinessData.DefaultAnalyzeMode;
                }
            }
        }

        #region 指标分析家族
        /// <summary>
        /// Walks the given catalog and every descendant, since the predicate accepts all. Each
        /// catalog whose GcBhWbs has a non-null provider gets the shared helper, the document, that
        /// catalog and the config; catalogs without a provider are skipped. Unlike SetCatalog, it
        /// then drops hasZbList so the rows of catalogs with an index are built again.
        /// </summary>
        public void SetAnalzeCatalog(GcCatalog gcCatalog)
        {
            foreach (var cata in gcCatalog.GetSelfAndChildby(p => true))
            {
                if (providerList.ContainsKey(cata.GcBhWbs) && providerList[cata.GcBhWbs] != null)
                {
                    // Reading AnalzeHelper can create the helper here from GcCatalog's document,
                    // so every provider wired in one pass shares the same instance.
                    providerList[cata.GcBhWbs].AnalzeHelper = AnalzeHelper;
                    providerList[cata.GcBhWbs].Document = doc;
                    providerList[cata.GcBhWbs].Catalog = cata;
                    // Reading Gsfa loads the config file on its first use, so this wiring can
                    // trigger that load.
                    if (Gsfa != null)
                    {
                        providerList[cata.GcBhWbs]._Gsfa = Gsfa;
                    }
                }
            }
            hasZbList = null;
        }

        /// <summary>
        /// The same wiring as SetAnalzeCatalog without resetting hasZbList. Analze, JjZbAnalze and
        /// AnalzeReload call it first, so the providers work against the current helper before any
        /// env item is pushed into them.
        /// </summary>
        public void SetCatalog(GcCatalog gcCatalog)
        {
            foreach (var cata in gcCatalog.GetSelfAndChildby(p => true))
            {
                if (providerList.ContainsKey(cata.GcBhWbs) && providerList[cata.GcBhWbs] != null)
                {
                    providerList[cata.GcBhWbs].AnalzeHelper = AnalzeHelper;
                    providerList[cata.GcBhWbs].Document = doc;
                    providerList[cata.GcBhWbs].Catalog = cata;
                    if (Gsfa != null)
                    {
                        providerList[cata.GcBhWbs]._Gsfa = Gsfa;
                    }
                }
            }
        }
        /// <summary>
        /// Shared by every provider. It is set to null by AnalzeReload so that the next read builds
        /// a fresh one.
        /// </summary>
        QdAnalzeHelper _AnalzeHelper;

        /// <summary>
        /// 估算价的辅助计算数据
        /// </summary>
        public QdAnalzeHelper AnalzeHelper
        {
            get
            {
                // Built on demand from the document of GcCatalog. While GcCatalog is null the
                // getter returns null.
                if (_AnalzeHelper == null && this.GcCatalog != null)
                {
                    _AnalzeHelper = new QdAnalzeHelper(this.GcCatalog.GetDocument());
                }
                return _AnalzeHelper;
            }
            set
            {
                _AnalzeHelper = value;
            }
        }

        /// <summary>
        /// 获取指标Model
        /// </summary>
        /// <param name="elements"></param>
        /// <returns></returns>
        public List<ZbViewModelItem> GetModelItems(IEnumerable<Element> elements)
        {
            var data = new List<ZbViewModelItem>();
            //获取所有Element汇总到一个List中
            switch (elements.FirstOrDefault().ElementType)
            {
                case ElementType.MaterialQuotetion:
                    // Materials are grouped by the SegmentType of their first Item. Each group
                    // becomes one row: its members are the children and its first member is the
                    // source.
                    foreach (var element in elements.GroupBy(p => p.Items.FirstOrDefault().SegmentType))
                    {
                        // For labour-segment groups the color comes from the first element's first
                        // Item rather than from the element itself.
                        if (element.FirstOrDefault().Items.FirstOrDefault().SegmentType == MaterialQuotetionSegmentType.人工)
                        {
                            data.Add(new ZbViewModelItem<Element>(GetColor(element.FirstOrDefault().Items.FirstOrDefault())) { ChildrenList = element.ToList(), SourceElement = element.FirstOrDefault() });
                        }
                        else
                        {
                            data.Add(new ZbViewModelItem<Element>(GetColor(element.FirstOrDefault())) { ChildrenList = element.ToList(), SourceElement = element.FirstOrDefault() });
                        }
                    }
                    break;
                case ElementType.FeeGatherItem:
                    // Each element is cast to Fxgc, which throws for any other class. Only 二次运输费
                    // items carry their FeeValueItem children; the rest get an empty child list
                    // rather than null.
                    foreach (Fxgc item in elements)
                    {
                        if (item.FxgcBh == FxgcType.二次运输费)
                        {
                            data.Add(new ZbViewModelItem<Element>(GetColor(item)) { ChildrenList = item.GetElementBy(ElementType.FeeValueItem).ToList(), SourceElement = item });
                        }
                        else
                        {
                            data.Add(new ZbViewModelItem<Element>(GetColor(item)) { ChildrenList = new List<Element>(), SourceElement = item });
                        }
                    }
                    break;
                default:
                    // Other kinds become leaf rows: ChildrenList is null, not empty.
                    data.AddRange(elements.Select(element => new ZbViewModelItem<Element>(GetColor(element)) { ChildrenList = null, SourceElement = element }));
                    break;
            }
            return data;
        }
        /// <summary>
        /// 获取颜色
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        public Dictionary<string, string> GetColor(Element element)
        {
            var colorList = new Dictionary<string, string>();
            colorList.Add("长度", "#FF12F6D6");
            colorList.Add("面积", "#FFEDD513");
            colorList.Add("体积", "#FFE2CC7A");
            var color = new Dictionary<string, string>();
            string colorKey;
            string colorValue;
            if (element.GcBhWbs.Length >= 2)
            {
                var key = element.GcBhWbs.Substring(0, 2);
                // Computed once before the lookup; it selects between the two branches that set
                // the final key and color for a prefix not in colorList.
                var isValid = DataBaseSource.QdConsole.Company_ZbfjrcgcGetByElement(element);
                // When no key matches, FirstOrDefault gives the default pair, whose Key is null.
                // That null is the signal used below.
                var found = colorList.ToList().FirstOrDefault(p => p.Key == key);
                colorKey = found.Key;
                colorValue = found.Value;
                if (colorKey == null)
                {
                    if (element.IsBasePaElement())
                    {
                        colorKey = "设定为";
                        colorValue = isValid ? "#FFF5F3F3" : "#FFF80E0E";
                        var basefix = element.GetBaseFixValue();
                        if (basefix != null)
                        {
                            if (Math.Abs(basefix.TargetValue - basefix.Value) > 0.00001)
                            {
                                colorValue = "#FFF80E0E";
                            }
                        }
                    }
                    if (element is Fxgc && (element as Fxgc).FeeType.Zhuanye == Specialty.Pipeline)
                    {
                        colorKey = "设定为";
                        colorValue = "#FFFFFFFF";
                    }
                    if (element.ElementType == ElementType.MaterialQuotetion)
                    {
                        if ((element as MaterialQuotetion).BorrowCost > 0)
                        {
                            colorKey = "Borrow";
                            colorValue = "#FFAA05EF";
                        }
                        else if ((element as MaterialQuotetion).HavePlan)
                        {
                            colorKey = "Plan";
                            colorValue = "#FF2D81E9";
                        }
                        else if (Math.Abs((element as MaterialQuotetion).Consume) < 0.00001 && Math.Abs((element as MaterialQuotetion).PlanConsume) < 0.00001)
                        {
                            colorKey = "Consume";
                            colorValue = "#FFE9DF08";
                        }
                        else if ((element as MaterialQuotetion).Items.FirstOrDefault().SegmentType == MaterialQuotetionSegmentType.主材
                                || (element as MaterialQuotetion).Items.FirstOrDefault().SegmentType == MaterialQuotetionSegmentType.机械
                                || (element as MaterialQuotetion).Items.FirstOrDefault().SegmentType == MaterialQuotetionSegmentType.摊销
                                || (element as MaterialQuotetion)._IsZyglMatched == true)
                        {
                            colorKey = "Red";
                            colorValue = "#FFF80E0E";
                        }
                    }
                    // Each case below assigns both colorKey and colorValue, so whichever branch
                    // runs here sets the returned entry.
                    if (isValid)
                    {
                        switch (element.ElementType)
                        {
                            case ElementType.Dxgc:
                                var dxgc = (element as Dxgc);
                                // JgGs is the estimated amount JgGs_1 minus the helper's Gcl
                                // amount for this Dxgc. Example: JgGs_1 500 and Gcl amount 200
                                // give 300.
                                var JgGs = dxgc.JgGs_1 - AnalzeHelper.GetDxgcGclJe(dxgc);
                                // A Dxgc gets the 通用项 color in two cases. With 按单位估算, the Gcl
                                // value must equal 1 within 0.00001. With 按金额估算, JgGs must be
                                // non-zero beyond 0.0001 and the Gcl value zero within 0.00001.
                                // Example: 按金额估算, JgGs 300, Gcl value 0 gives 通用项.
                                if (((element as Dxgc).JgGsType == JgGsType.按单位估算 && Math.Abs(AnalzeHelper.GetDxgcGclValue(dxgc) - 1d) < 0.00001) ||
                                    ((element as Dxgc).JgGsType == JgGsType.按金额估算 && (Math.Abs(JgGs) > 0.0001) && Math.Abs(AnalzeHelper.GetDxgcGclValue(dxgc)) < 0.00001))
                                {
                                    colorKey = "通用项";
                                    colorValue = "#FF3BAF27";
                                }
                                else
                                {
                                    colorKey = key;
                                    colorValue = isValid ? colorList.FirstOrDefault(p => p.Key == key).Value : "Red";
                                }
                                break;
                            case ElementType.Fxgc:
                                // For sub-item works, ZbUtils.IsTyXMFx alone decides whether the
                                // 通用项 color applies.
                                if (ZbUtils.IsTyXMFx(element as Fxgc))
                                {
                                    colorKey = "通用项";
                                    colorValue = "#FF3BAF27";
                                }
                                else
                                {
                                    colorKey = key;
                                    colorValue = isValid ? colorList.FirstOrDefault(p => p.Key == key).Value : "Red";
                                }
                                break;
                            default:
                                colorKey = key;
                                colorValue = isValid ? colorList.FirstOrDefault(p => p.Key == key).Value : "Red";
                                break;
                        }
                    }
                    else
                    {
                        // Takes the last formula entry whose GcZbGs differs from the current
                        // QdConsole.GsFa. When that entry is 自定义公式, its own color is used;
                        // otherwise, including when there is no such entry, the value is the
                        // string "Red".
                        var first = element.GcZbGgs.LastOrDefault(p => p.GcZbGs != DataBaseSource.QdConsole.GsFa);
                        colorKey = key;
                        colorValue = first != null && first.GcZbGs == "自定义公式" ? "#FF1E9BBE" : "Red";
                    }
                }
            }
            else
            {
                // The empty string is used as the key here, so callers reading only Value still
                // get the color.
                colorKey = "";
                colorValue = element.ElementType == ElementType.MaterialQuotetion ? "#FFe5d2d2" : "#FFFFFFFF";
            }
            color.Add(colorKey, colorValue);
            return color;
        }
        /// <summary>
        /// 设置颜色
        /// </summary>
        /// <param name="vm"></param>
        public void SetColor(ZbViewModelItem vm)
        {
            // Rows without a source element keep their current TabelColorCode.
            if (vm == null || vm.SourceElement == null)
            {
                return;
            }
            var color = GetColor(vm.SourceElement);
            vm.TabelColorCode = color.FirstOrDefault().Value;
        }
        /// <summary>
        /// Each inner sequence is handled on its own, and empty ones are skipped. Here materials
        /// are grouped by Code, and every sub-item work gets its FeeValueItem children whatever its
        /// FxgcBh. A sequence whose first element is of any kind other than material, sub-item work
        /// or single project adds no rows, so only these three kinds reach ZbGchzList.
        /// </summary>
        public List<ZbViewModelItem> GetModelItems(IEnumerable<IEnumerable<Element>> elements)
        {
            var data = new List<ZbViewModelItem>();
            //获取所有Element汇总到一个List中
            foreach (var singleElements in elements)
            if (singleElements.Count() != 0)
            {
                switch (singleElements.FirstOrDefault().ElementType)
                {
                    case ElementType.MaterialQuotetion:
                        var groups = singleElements.GroupBy(p => p.Code);
                        data.AddRange(groups.Select(element => new ZbViewModelItem<Element>(GetColor(element.FirstOrDefault())) { ChildrenList = element.ToList(), SourceElement = element.FirstOrDefault() }));
                        break;
                    case ElementType.FeeGatherItem:
                        // The cast to Fxgc throws if the sequence holds another class.
                        foreach (Fxgc item in singleElements)
                            data.Add(new ZbViewModelItem<Element>(GetColor(item)) { ChildrenList = item.GetElementBy(ElementType.FeeValueItem).ToList(), SourceElement = item });
                        break;
                    case ElementType.Dxgc:
                        data.AddRange(singleElements.Select(element => new ZbViewModelItem<Element>(GetColor(element)) { ChildrenList = null, SourceElement = element }));
                        break;
                    default:
                        break;

                }
            }
            return data;
        }

        List<ZbViewModelItem> _ZbGchzList;
        public List<ZbViewModelItem> ZbGchzList
        {
            get
            {
                // Built once. GroupByElement sorts the document's parts by kind and WBS number.
                // The kinds are then flattened and regrouped by WBS number alone, so lists from
                // different kinds that share a number are concatenated into one. The first element
                // of each merged list then decides in GetModelItems how the whole list is turned
                // into rows.
                if (_ZbGchzList == null)
                {
                    var views = new List<Element>();
                    var elementDict = new Dictionary<string, Dictionary<string, List<Element>>>();
                    GroupByElement(elementDict, views);
                    var singleElements = GetElementWithZ(elementDict, gsfa).SelectMany(p => p.Value).GroupBy(p => p.Key).ToDictionary(q => q.Key, q => q.SelectMany(p => p.Value).ToList());
                    _ZbGchzList = GetModelItems(singleElements.Where(p => p.Value.Count() != 0).Select(q => q.Value));
                }
                return _ZbGchzList;
            }
        }

        List<ZbViewModelItem> _ZbDxhzList;
        public List<ZbViewModelItem> ZbDxhzList
        {
            get
            {
                // Stays null while doc is null, and the build is tried again on the next read.
                if (this.doc != null && _ZbDxhzList == null)
                {
                    // Single projects with the same Code and the same 单项工程划分 collapse to the first
                    // one. Rows follow 单项工程分级码, carry the 划分 as Sbbh, and list their
                    // FeeValueClsItem elements as children. Example: two Dxgcs sharing both values
                    // give one row.
                    _ZbDxhzList = this.doc.Dxgcs.GroupBy(p => new { p.Code, p.ProjectAttribute.单项工程划分 }).Select(p => p.FirstOrDefault()).OrderBy(p => p.ProjectAttribute.单项工程分级码)
                        .Select(p => (ZbViewModelItem)new ZbViewModelItem<Element>(GetColor(p)) { Sbbh = p.ProjectAttribute.单项工程划分, Sbmc = p.Name, ChildrenList = p.GetElementBy(ElementType.FeeValueClsItem).ToList(), SourceElement = p }).ToList();
                }
                return _ZbDxhzList;
            }
        }

        List<ZbViewModelItem> _ZbDwhzList;
        public List<ZbViewModelItem> ZbDwhzList
        {
            get
            {
                if (this.doc != null && _ZbDwhzList == null)
                {
                    // Only unit projects whose FeeType.JjfllbId is "-1" take part. Duplicates by
                    // Code and 单位工程划分 collapse to the first, and rows follow 单位工程分级码. Unlike the
                    // single-project rows, no Sbbh is set.
                    _ZbDwhzList = this.doc.Dwgcs.Where(p => p.FeeType.JjfllbId == "-1").GroupBy(p => new { p.Code, p.ProjectAttribute.单位工程划分 }).Select(p => p.FirstOrDefault()).OrderBy(p => p.ProjectAttribute.单位工程分级码)
                        .Select(p => (ZbViewModelItem)new ZbViewModelItem<Element>(GetColor(p)) { Sbmc = p.Name, ChildrenList = p.GetElementBy(ElementType.FeeValueClsItem).ToList(), SourceElement = p }).ToList();
                }
                return _ZbDwhzList;
            }
        }

        List<ZbViewModelItem> _ZbFxhzList;
        public List<ZbViewModelItem> ZbFxhzList
        {
            get
            {
                if (_ZbFxhzList == null)
                {
                    // Unlike the other summaries this getter does not check doc. It relies on
                    // AnalzeHelper, and each analysis item's first FeeGatherItem supplies the
                    // color, the name and the source.
                    _ZbFxhzList = GsFxList.Select(item => (ZbViewModelItem)new ZbViewModelItem<Element>(GetColor(item.FeeGatherItem.FirstOrDefault())) { Sbmc = item.FeeGatherItem.FirstOrDefault().Name, ChildrenList = null, SourceElement = item.FeeGatherItem.FirstOrDefault() }).ToList();
                }
                return _ZbFxhzList;
            }
        }
        List<ZbViewModelItem> _ZbXmhzList;
        public List<ZbViewModelItem> ZbXmhzList
        {
            get
            {
                if (this.doc != null && _ZbXmhzList == null)
                {
                    // Rows follow XmReport.ReportIndex. The "其他项目费用: " prefix is cut from each
                    // name, and each row's children start as the item's otherList.
                    _ZbXmhzList = GsXmList.OrderBy(p => p.XmReport.ReportIndex).Select(item => (ZbViewModelItem)new ZbViewModelItem<Element>(GetColor(item.FeeGatherItem.FirstOrDefault())) { Sbmc = item.FeeGatherItem.FirstOrDefault().Name.Replace("其他项目费用: ", ""), ChildrenList = item.otherList, SourceElement = item.FeeGatherItem.FirstOrDefault() }).ToList();
                    // The children of the auto-child other fees are appended to the row whose
                    // source is the same FeeGatherItem. Such a row must exist, since a missing one
                    // makes FirstOrDefault return null and reading ChildrenList throws.
                    GsXmListWithDe.ToList().ForEach(p => p.FeeGatherItem.FirstOrDefault().ChildrenGcElements.ForEach(q => _ZbXmhzList.FirstOrDefault(o => o.SourceElement.Equals(p.FeeGatherItem.FirstOrDefault())).ChildrenList.Add(q)));
                    // OrderBy is stable, so rows with equal Sbbh keep their ReportIndex order.
                    _ZbXmhzList = _ZbXmhzList.OrderBy(p => p.Sbbh).ToList();
                }
                return _ZbXmhzList;
            }
        }

        List<ZbViewModelItem> _ZbClhzList;
        public List<ZbViewModelItem> ZbClhzList
        {
            get
            {
                if (_ZbClhzList == null)
                {
                    // Takes the first MaterialQuotetion of each analysis item and makes one row
                    // per MatFx, named by the MatFx value, with the group as its children.
                    _ZbClhzList = GsClList.Select(item => item.MaterialQuotetion.FirstOrDefault()).OrderBy(o => o.MatFx).GroupBy(p => p.MatFx).Select(p => (ZbViewModelItem)new ZbViewModelItem<Element>(GetColor(p.FirstOrDefault())) { Sbmc = p.Key, ChildrenList = p.ToList<Element>(), SourceElement = p.FirstOrDefault() }).ToList();
                    // The Zcfxmf and Jxbhmf rows also take the sub-item works' otherList entries
                    // with the same MatFx. Both rows must exist, since FirstOrDefault returning
                    // null makes the AddRange call throw.
                    _ZbClhzList.FirstOrDefault(p => p.Sbmc == MaterialQuotetionInfo.Zcfxmf).ChildrenList.AddRange(GsFxList.SelectMany(p => p.otherList.Where(q => (q as MaterialQuotetion).MatFx == MaterialQuotetionInfo.Zcfxmf)));
                    _ZbClhzList.FirstOrDefault(p => p.Sbmc == MaterialQuotetionInfo.Jxbhmf).ChildrenList.AddRange(GsFxList.SelectMany(p => p.otherList.Where(q => (q as MaterialQuotetion).MatFx == MaterialQuotetionInfo.Jxbhmf)));
                }
                return _ZbClhzList;
            }
        }

        /// <summary>
        /// Not cached: each enumeration goes through all of AnalzeHelper's Docs again. After
        /// AnalzeReload replaces the helper, the items come from the new one. The four lists below
        /// work the same way.
        /// </summary>
        public IEnumerable<QdAnalzeItem> GsDwList
        {
            get
            {
                return AnalzeHelper.Docs.SelectMany(p => p.Dwgcs).Select(p => AnalzeHelper.GetAnalzeItem(p));
            }
        }

        public IEnumerable<QdAnalzeItem> GsFxList
        {
            get
            {
                return AnalzeHelper.Docs.SelectMany(p => p.Fxgcs).Select(p => AnalzeHelper.GetAnalzeItem(p));
            }
        }

        public IEnumerable<QdAnalzeItem> GsXmList
        {
            get
            {
                return AnalzeHelper.Docs.SelectMany(p => p.QtFyfy).Select(p => AnalzeHelper.GetAnalzeItem(p));
            }
        }

        public IEnumerable<QdAnalzeItem> GsXmListWithDe
        {
            get
            {
                // Draws on QtFyfyAutoChild, the entries that AnalzeReload can mark with Sysn.
                return AnalzeHelper.Docs.SelectMany(p => p.QtFyfyAutoChild).Select(p => AnalzeHelper.GetAnalzeItem(p));
            }
        }

        public IEnumerable<QdAnalzeItem> GsClList
        {
            get
            {
                return AnalzeHelper.Docs.SelectMany(p => p.MaterialQuotetions).Select(p => AnalzeHelper.GetAnalzeItem(p));
            }
        }
        #endregion

        /// <summary>
        /// Set by the constructor or the doc setter. It is the fallback source for GcCatalog.
        /// </summary>
        private Document _document;
        private GcCatalog _gcCatalog;

        public Document doc
        {
            get
            {
                // With no document set, it is taken from GcCatalog. GcCatalog in turn falls back
                // to the document's first catalog, so at least one of the two must be set, or the
                // chain throws.
                if (_document == null)
                {
                    _document = this.GcCatalog.GetDocument();
                }
                return _document;
            }
            set
            {
                _document = value;
            }
        }

        public GcCatalog GcCatalog
        {
            get
            {
                if (_gcCatalog == null)
                {
                    // First throws when the document has no catalogs.
                    _gcCatalog = _document.GcCatalogs.First();
                }
                return _gcCatalog;
            }
            set
            {
                _gcCatalog = value;
            }
        }

        /// <summary>
        /// Rebuilds providerList with one new ProviderJzrw per catalog in the tree, keyed by
        /// GcBhWbs. Dictionary.Add throws if two catalogs share a WBS number. The providers have no
        /// helper or document until SetCatalog runs.
        /// </summary>
        void GetValueFromDoc()
        {
            this.providerList.Clear();
            GcCatalog.GetSelfAndChildby(p => true).ToList().ForEach(p => this.providerList.Add(p.GcBhWbs, new QdAnalze.Provider.ProviderJzrw(p)));
        }
        /// <summary>
        /// Shared by Analze and JjZbAnalze: a run of either marks the env pass done, and the other
        /// then skips it unless forced.
        /// </summary>
        bool _analzed = false;

        /// <summary>
        /// 创建新对象，计算指标
        /// </summary>
        /// <param name="document"></param>
        /// <param name="reset"></param>
        public ZbProjectHelper(Document document, bool reset = true)
        {
            this._document = document;
            GetValueFromDoc();
            if (reset)
            {
                Analze();
            }
        }

        /// <summary>
        /// Overwritten for each env item processed, so after a pass it holds the result for the
        /// last item only.
        /// </summary>
        public bool isChangedXstz;

        /// <summary>
        /// 市场测算指标分析
        /// </summary>
        /// <param name="force"></param>
        public void JjZbAnalze(bool force = false)
        {
            SetCatalog(GcCatalog);
            if (!_analzed || (force && doc.ZbCommunalConfig != null))
            {
                _analzed = true;
                var aEnvItemList = doc.ZbCommunalConfig.EnvItemList;
                foreach (var item in aEnvItemList)
                {
                    // The comparison runs before the assignment, so the flag shows whether the
                    // rate changed. Example: stored 1.0 and found 1.05 give true, then 1.05 is
                    // stored. When the value cannot be cast, 1.0 is used.
                    isChangedXstz = item.ApplyFeeRate != (float)AnalzeHelper.da.FindValue(item.FeeRateGsid).CastTo(() => 1.0f);
                    item.ApplyFeeRate = (float)AnalzeHelper.da.FindValue(item.FeeRateGsid).CastTo(() => 1.0f);
                    providerList[item.Path].UpdateEnvItem(item);
                }

            }
        }

        /// <summary>
        /// 执行指标算法
        /// </summary>
        /// <param name="force"></param>
        public void Analze(bool force = false, bool firstGs = false)
        {
            // Runs on the first call or when forced. Only env items whose Path names a child
            // catalog are applied; the others are ignored.
            SetCatalog(GcCatalog);
            if (!_analzed || force)
            {
                _analzed = true;
                var aEnvItemList = doc.EnvItemlist;
                Action<List<EnvItemList>> action = (envItemList) =>
                {
                    foreach (var item in envItemList)
                    {

                        var catalog = GcCatalog.FindChildBy(item.Path);
                        if (catalog != null)
                        {
                            isChangedXstz = item.ApplyFeeRate != (float)AnalzeHelper.da.FindValue(item.FeeRateGsid).CastTo(() => 1.0f);
                            item.ApplyFeeRate = (float)AnalzeHelper.da.FindValue(item.FeeRateGsid).CastTo(() => 1.0f);
                            providerList[item.Path].UpdateEnvItem(item);

                            // Catalogs at depth 2 also pull in the value worked out on the
                            // separate catalog, through AnalzeSyncAutoChild.
                            if (catalog.Deep == 2)
                            {
                                AnalzeSyncAutoChild(catalog);
                            }
                        }
                    }
                };
                // When the file head carries workflow info, the list goes through
                // GzlcConsole.GetGzlcEnvItemList. It receives a path rewrite for each item and the
                // same action, and its result replaces aEnvItemList.
                if (doc.FileHead != null && !string.IsNullOrEmpty(doc.FileHead.WorkflowInfo))
                {
                    aEnvItemList = DataBaseSource.GzlcConsole.GetGzlcEnvItemList<EnvItemList>(aEnvItemList, (item) =>
                    {
                        // Example: "编号1.3" becomes "0.3".
                        item.Path = item.Path.Replace("编号1.", "0.");
                    }, action);
                }
                else
                {
                    action(aEnvItemList);
                }
            }
        }


        /// <summary>
        /// Rebuilds the analysis state in a fixed order. The helper is dropped first, so SetCatalog
        /// creates a new one and gives it to every provider. Its Gsfa is then set to the resolved
        /// scheme name. The root provider rereads the user env items, depth-2 catalogs are synced,
        /// and last of all every provider runs ReAnalze so that it sees all of these changes.
        /// </summary>
        public void AnalzeReload(bool setEnvItem = true, bool isClear = false)
        {
            AnalzeHelper = null;
            SetCatalog(GcCatalog);
            // GcCatalog must be non-null here, or the helper stays null and this assignment
            // throws.
            AnalzeHelper.Gsfa = this.gsfa;
            //确保全面加载配置信息完成
            //设置环境信息重复执行调研 readUserEnvItem        
            if (providerList.ContainsKey("Catalog Root") && setEnvItem)
            {
                providerList["Catalog Root"].ReadUserEnvItem(true);
            }
            // The root entry is excluded because a depth-2 catalog is synced through
            // AnalzeSyncAutoChild and the root is handled above.
            foreach (var item in providerList.Where(p => p.Key != "Catalog Root"))
            {
                if (item.Value != null && item.Value.Catalog != null && item.Value.Catalog.Deep == 2)
                {
                    AnalzeSyncAutoChild(item.Value.Catalog);
                }
            }
            // Marks every auto-child other fee with Sysn, only when auto other fees are on, the
            // template child choice is off and isClear is false.
            if (doc != null && doc.GetAutoQtFy() && doc.SystemSetting.BusinessData.TemplateQtfyChildchose == false && !isClear)
            {
                doc.QtFyfyAutoChild.ForEach(p => p.Sysn = true);
            }
            foreach (var item in providerList.Values)
            {
                if (item != null)
                {
                    item.ReAnalze();
                }
            }
        }
        /// <summary>
        /// Acts only when the env item at the catalog's FullDefPath has ApplyMainRateGsid "2.1" and
        /// a positive ApplyMainRate. It builds a separate document from the QdConsole catalog, with
        /// its own helper and providers. It then analyses the provider whose key is the WBS number
        /// of this catalog's 编号1.6 child, and copies that provider's value into this helper's
        /// EtValue entry.
        /// </summary>
        public void AnalzeSyncAutoChild(GcCatalog catalog)
        {
            var envItem = doc.EnvItemlist.Find(p => p.Path == catalog.FullDefPath);
            if (envItem != null && envItem.ApplyMainRateGsid == "2.1" && envItem.ApplyMainRate > 0)
            {
                var __Catalog = DataBaseSource.QdConsole.GetCatalog_208_XSZQ();
                var __Doc = __Catalog.GetDocument();
                var __ZbHelper = new QdAnalzeHelper(__Doc);

                var autoProviderList = new Dictionary<string, IProvider>();
                __Catalog.GetSelfAndChildby(p => true).ToList().ForEach(p => autoProviderList.Add(p.GcBhWbs, new QdAnalze.Provider.ProviderJzrw(p)));
                // The 编号1.6 child must exist here, and the separate catalog's tree must hold the
                // same WBS number, or FindChildBy or the dictionary lookup throws.
                var bh = catalog.FindChildBy("编号1.6").GcBhWbs;
                var providerVm = autoProviderList[bh];
                providerVm.AnalzeHelper = __ZbHelper;
                providerVm.Document = __Doc;
                providerVm.Catalog = __Catalog;
                // The order matters: UpdateDoc, then SyncProjectXtz, then Analze, then TotalZb on
                // the separate helper, and only after that is Provider.Value read.
                providerVm.UpdateDoc();

                __ZbHelper.SyncProjectXtz();
                providerVm.Analze();
                __ZbHelper.TotalZb();
                var val = providerVm.Provider.Value;

                AnalzeHelper.da.EtValue.Find(p => p.Path.EndsWith("." + bh)).Value = val;
                AnalzeHelper.TotalZb();
            }
        }

        private void SetGcEnvItems()
        {
        }

        #region 指标相关
        /// <summary>
        /// Keeps the first material of each analysis item whose first Item's SegmentType, as text,
        /// equals type; for example "主材" matches the 主材 member. Everything goes into one row named
        /// by type. At least one material must match, since the row's color is taken from the first
        /// match.
        /// </summary>
        public List<ZbViewModelItem> GetZbClhzByType(string type)
        {
            var list2 = new List<Element>();
            GsClList.Select(item => item.MaterialQuotetion.FirstOrDefault()).OrderBy(o => o.MatFx).GroupBy(p => p.MatFx).ToList().ForEach(p => list2.AddRange(p.Where(q => q.Items.FirstOrDefault().SegmentType.ToString() == type)));
            return new List<ZbViewModelItem>() { new ZbViewModelItem<Element>(GetColor(list2.FirstOrDefault())) { Sbmc = type, ChildrenList = list2, SourceElement = list2.FirstOrDefault() } };
        }

        /// <summary>
        /// 获取无工时工程提示信息
        /// </summary>
        /// <param name="catalog"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public string WgsReturnTips(GcCatalog catalog, ElementType type)
        {
            // The catalog's provider must be a ProviderJzrw, or the cast gives null and GetValues
            // throws.
            ProviderJzrw Provider = providerList[catalog.GcBhWbs] as ProviderJzrw;
            int wgs = 0;
            int hgs = 0;
            int gcgs = 0;
            List<Element> ElementsAll = Provider.GetValues(type);
            // The visitors get a copy, so ElementsAll is not changed by them.
            List<Element> ele = new List<Element>(ElementsAll);
            Provider.VisitorWgzzgcs(type, ele, out wgs, casteLog: false);
            Provider.VisitorHgzzgcs(type, ele, out hgs, casteLog: false);
            // Counted after both visitors have run, so the total reflects the list as they left
            // it. The tip then reports this total, the count missing labour cost and the count
            // already estimated.
            gcgs = ele.Count();
            return "以上" + gcgs + "个工程费中存在" + wgs + "个无法完成估算（缺失人工费），已完成预估" + hgs + "个。";
        }

        /// <summary>
        /// 获取项目目录路径字符串
        /// </summary>
        /// <param name="GcCatalog"></param>
        /// <returns></returns>
        private string GetCatalogPath(GcCatalog GcCatalog)
        {
            // Joins the names of the Portfolio and ProjectFacility catalogs in the series, each
            // preceded by "/". Example: Portfolio "A", another kind "B", ProjectFacility "C" give
            // "/A/C".
            string path = "";
            var catalogarr = GcCatalog.GetCatalogSeries();
            foreach (var cat in catalogarr)
            {
                if (cat.Kind == Catalog.CatalogKind.Portfolio || cat.Kind == Catalog.CatalogKind.ProjectFacility)
                {
                    path = path + "/" + cat.Name;
                }
            }
            return path;
        }

        /// <summary>
        /// 调整系数
        /// </summary>
        /// <param name="vm"></param>
        public void AutoAdjustCoef(ZbViewModelItem vm)
        {
            if (vm != null)
            {
                var catalog = GcCatalog.FindChildBy(vm.SourceElement.GetGcParentCatalogBh());
                var xsjl = catalog.Gcgl.Where(p => p.Guid == vm.SourceElement.Ident.ToString()).FirstOrDefault();
                var feeper = providerList[catalog.GcBhWbs].FeeRate;
                if (xsjl != null)
                {
                    var conf = doc.SystemSetting.JzrwConfig;
                    double xzqd = doc.ProjectAttribute.FeeBasic.GetGcfbJljx115QDLX(doc);
                    double num = 0.0;
                    if (vm.SourceElement is Fxgc && xsjl.JsType == JsType.Gcfbkyljsx)
                    {
                        num = ZbUtils.GetFeeRate(conf, xsjl, feeper);
                        // Taken from the root catalog's Gcgl; its GcStr is used below as the
                        // labour-cost formula text.
                        var bzf = GcCatalog.Gcgl.Find(p => p.Gcgllx == Gcgllx.Bzfnj);

                        {
                            var ele = vm.SourceElement as Fxgc;
                            // Walks up the parents until it reaches the 直接费 or 措施费 level, or runs
                            // out of parents.
                            while (ele != null && ele.FxgcBh != FxgcType.直接费 && ele.FxgcBh != FxgcType.措施费)
                            {
                                ele = ele.ParentFxgc;
                            }
                            if (ele != null && ele.FxgcBh == FxgcType.措施费 && (ele.FeeType.Zhichengzhu == Feezhicheng.Jijia || ele.FeeType.Zhichengzhu == Feezhicheng.Rengongfei))
                            {
                                // Each measure item that has a labour-cost source gets its 企业管理费
                                // rate evaluated, and a Qyglftzjrgnjxszzlr value and formula
                                // written.
                                foreach (Fxgc fxgc in Fxgc.GetCsList(doc, null))
                                {
                                    if (ZbUtils.GetFxRgfSourceFxje(fxgc, providerList[catalog.GcBhWbs]).FirstOrDefault(p => p.Element.FeeType.Zhichengzhu == Feezhicheng.Rengongfei) != null)
                                    {
                                        var xs = num;
                                        var rgfgcstr = bzf.GcStr;
                                        foreach (FeeValue item in fxgc.GetElementBy(ElementType.FeeValueItem))
                                        {
                                            // Only fee values whose BfireNo is true take part. For
                                            // base Z the helper's fee rate is added to num, and
                                            // num carries over from one item, and one fxgc, to the
                                            // next.
                                            if (item.FeeBase.BfireNo == true)
                                            {
                                                var date = item.ParentFxgc.GetData();
                                                string value = ZbUtils.ConvToHLItemsRate(date, rgfgcstr);
                                                var db1 = AnalzeHelper.GetFeeGather(item);
                                                db1[MappingFeeItem.企业管理费].Rates = AnalzeHelper.Eval(value, double.Parse(item.FeeBase.FeeBaseBh), item);
                                                var db11 = db1;
                                                if (item.FeeBase.FeeBaseBh == FeeBaseBH.Z)
                                                {
                                                    xs = num = num + AnalzeHelper.GetFeeRate(db11, doc.ProjectAttribute.FeeBasic.GetXzqd());
                                                }
                                            }
                                        }
                                        // Picks the 编号4 catalog's Gcgl entry whose numeric Guid
                                        // equals the project's qdlx value xzqd.
                                        RaldaZa.QD2013.Model.GcZbGongshiItem xsqdlot = catalog.FindChildBy("编号4").Gcgl.Where(p => Convert.ToInt32(p.Guid) == xzqd).FirstOrDefault();

                                        // The RengongfeiGclxsye expression is evaluated for xzqd,
                                        // with only the three listed variables enabled. It is
                                        // multiplied by xs, and the product feeds the chosen
                                        // entry's GcStr.
                                        num = AnalzeHelper.Eval(xsqdlot.GcStr, AnalzeHelper.Eval(doc.SystemSetting.JzrwConfig.RengongfeiGclxsye, doc.ProjectAttribute.FeeBasic.GetGcfbJljx115QDLX(doc), p => p == "&&&yq-JrfwH" || p == "&&&yq-JrfwZ" || p == "&&&yq-JrfwG") * xs);


                                        AnalzeHelper.SetGcZbValue(fxgc, AnalzeHelper.MA.XsValues, num, p => p.Gcgllx == Gcgllx.Qyglftzjrgnjxszzlr);

                                        // The formula text written is the entry's GcName, "*", and
                                        // the labour-cost formula.
                                        AnalzeHelper.SetGcZbGs(fxgc, AnalzeHelper.MA.XsValues, num, xsqdlot.GcName + "*" + rgfgcstr, p => p.Gcgllx == Gcgllx.Qyglftzjrgnjxszzlr);
                                    }
                                }
                            }
                        }
                        // Replaces num with the 编号7 rate and writes it, labelled 见表105, to the
                        // row's own Fxgc.
                        num = ZbUtils.GetFeeRate(conf, catalog.FindChildBy("编号7").Gcgl.Where(p => p.Gcgllx == Gcgllx.Sjgclxsqmqk).FirstOrDefault(), feeper);
                        this.AnalzeHelper.SetGcZbValue(vm.SourceElement as Fxgc, this.AnalzeHelper.MA.XsValues, num, (GcZbGongshiItem p) => p.Gcgllx == Gcgllx.Jjgczjldjdfzb);
                        this.AnalzeHelper.SetGcZbGs(vm.SourceElement as Fxgc, this.AnalzeHelper.MA.XsValues, num, "见表105", (GcZbGongshiItem p) => p.Gcgllx == Gcgllx.Jjgczjldjdfzb);
                    }
                    if (providerList[catalog.GcBhWbs] is ProviderJzrw)
                    {
                        var pro = providerList[catalog.GcBhWbs] as ProviderJzrw;
                        var path = "";
                        if (doc.ProjectAttribute.IsJjYt)
                        {
                            // Selected projects (IsJjYt) use the catalog's WBS number; the others
                            // use the root catalog path without the leading slash.
                            path = catalog.GcBhWbs;
                        }
                        else
                        {
                            path = GetCatalogPath(GcCatalog).TrimStart('/');
                        }
                        // The callback keeps vm, conf and feeper from this call. It sums EvalEnv
                        // over the FeeValueClsItems of the old and the new MatFx, skipping items
                        // without a parent and the listed RSGH codes, and stops when the old sum
                        // is 0. It then scales the last Rgfjs rate by one minus their ratio.
                        // Example: old 200, new 150 give a ratio of 0.75; a rate of 0.2 gives
                        // 0.05, stored as "0.05".
                        pro.ClcblCoefficientChanged = (item) =>
                        {
                            var mumlist = doc.DxgcsAllFeeValueClsItemList;
                            var valuelist2 = mumlist.Where(p => p.RelatedFxCode == item.OldMatFx && p.Catalog.GetCatalogSeriesPath == path).ToList();
                            valuelist2 = mumlist.Where(p => p.RelatedFxCode == item.OldMatFx).ToList();
                            double oldConsume = 0;
                            valuelist2.ForEach(p =>
                        {
                            if (p.Parent != null && (p.Code != "RSGH6" && p.Code != "RSGH8" && p.Code != "RSGH9" && p.Code != "RSGH10" && p.Code != "RSGH11" && p.Code != "RSGH12" && p.Code != "RSGH13"))
                                oldConsume += AnalzeHelper.EvalEnv(p.Code, p.Parent);
                        });
                            if (oldConsume == 0)
                            {
                                return;
                            }
                            var valuelist = mumlist.Where(p => p.RelatedFxCode == item.MatFx).ToList();
                            double newConsume = 0;

                            valuelist.ForEach(p =>
                        {
                            if (p.Parent != null && (p.Code != "RSGH6" && p.Code != "RSGH8" && p.Code != "RSGH9" && p.Code != "RSGH10" && p.Code != "RSGH11" && p.Code != "RSGH12" && p.Code != "RSGH13"))
                                newConsume += AnalzeHelper.EvalEnv(p.Code, p.Parent);
                        });
                            var num6 = newConsume / oldConsume;
                            // Without an Rgfjs entry on the provider's catalog, nothing is
                            // written.
                            if (pro.Catalog.Gcgl.Where(p => p.Gcgllx == Gcgllx.Rgfjs).FirstOrDefault() == null)
                            {
                                return;
                            }
                            var num7 = ZbUtils.GetFeeRate(conf, pro.Catalog.Gcgl.Where(p => p.Gcgllx == Gcgllx.Rgfjs).LastOrDefault(), feeper);
                            num7 *= +(1 - num6);
                            // Rounded to four decimals before being stored as text in the shared
                            // XstzRates.
                            pro.doc.ZbCommunalConfig.XstzRates._115_4_6 = Math.Round(num7, 4).ToString();

                            AnalzeHelper.SetGcZbValue(vm.SourceElement as Fxgc, AnalzeHelper.MA.XsValues, num7, p => p.Gcgllx == Gcgllx.Qyglftzjrgnjxsf);
                            AnalzeHelper.SetGcZbGs(vm.SourceElement as Fxgc, AnalzeHelper.MA.XsValues, num7, "见表110", p => p.Gcgllx == Gcgllx.Qyglftzjrgnjxsf);
                        };
                        // Kept on the provider, chosen the same way as the 编号4 entry above.
                        pro.xsqdlot = catalog.FindChildBy("编号4").Gcgl.Where(p => Convert.ToInt32(p.Guid) == xzqd).FirstOrDefault();
                        num = ZbUtils.GetFeeRate(conf, catalog.FindChildBy("编号8").Gcgl.Where(p => p.Gcgllx == Gcgllx.Jxssjygnjkllr).FirstOrDefault(), feeper);
                        AnalzeHelper.SetGcZbValue(vm.SourceElement as Fxgc, AnalzeHelper.MA.XsValues, num, p => p.Gcgllx == Gcgllx.Jjgclrfx);
                        AnalzeHelper.SetGcZbGs(vm.SourceElement as Fxgc, AnalzeHelper.MA.XsValues, num, "见表106", p => p.Gcgllx == Gcgllx.Jjgclrfx);
                        AnalzeHelper.TotalZb();
                    }
                }
            }
        }

        /// <summary>
        /// Same walk as GetCatalogPath, but the leading slash is trimmed. Example: "/A/C" becomes
        /// "A/C".
        /// </summary>
        public static string GetCatalogParentPath(GcCatalog catalog)
        {
            string ParentCatalogPath = "";
            var catalogarr = catalog.GetCatalogSeries();
            foreach (var cat in catalogarr)
            {
                if (cat.Kind == Catalog.CatalogKind.Portfolio || cat.Kind == Catalog.CatalogKind.ProjectFacility)
                {
                    ParentCatalogPath = ParentCatalogPath + "/" + cat.Name;
                }
            }
            return ParentCatalogPath.TrimStart('/');
        }
        /// <summary>
        /// Fills the template's GxConsumes from QdConsole's current configs only when the
        /// template's list is empty and the configs are not. A null template is returned unchanged.
        /// </summary>
        public static ZbGsFaTemplate DoSetClYl(ZbGsFaTemplate zbmb, ZbProjectHelper zbprjHelper)
        {
            //检查是否需要拉取工序配置
            if (zbmb != null && zbmb.GxConsumes.Count == 0)
            {
                if (DataBaseSource.QdConsole.CurrentClGxConfigs.Count() != 0)
                {
                    zbmb.GxConsumes = DataBaseSource.QdConsole.CurrentClGxConfigs.ToList();
                }
            }
            return zbmb;
        }
        #endregion

        /// <summary>
        /// Name of the project's analysis workbook cache (WorkbookHelper keeps it as .wbk beside the
        /// program): one per project, by the project's identity.
        /// </summary>
        public string CacheFileName
        {
            get { return "Zbfx_" + doc.GuidId; }
        }

        /// <summary>
        /// Name of the working copy of the cache (.xlsx under TempPlugin).
        /// </summary>
        public string CacheFileNameTemp
        {
            get { return CacheFileName + "_temp"; }
        }

        /// <summary>
        /// The index of each catalog of the project (its provider), by the catalog's WBS number.
        /// </summary>
        Dictionary<string, IProvider> providerList = new Dictionary<string, IProvider>();

        /// <summary>
        /// The rows of the catalogs that have an index (built again after SetAnalzeCatalog).
        /// </summary>
        List<ZbViewModelItem> hasZbList;

        /// <summary>
        /// The project's parts the index summary (ZbGchzList) shows, by kind and by WBS number: its single projects
        /// (Dxgc), its sub-item works (FeeGatherItem) and its materials (MaterialQuotetion); all parts go to views.
        /// </summary>
        void GroupByElement(Dictionary<string, Dictionary<string, List<Element>>> elementDict, List<Element> views)
        {
            // Groups one kind's elements by GcBhWbs. When GcBhWbs is null, Code is used, and then
            // the empty string, so elements lacking both share one group. Storing under the kind's
            // name replaces any earlier entry for that kind.
            Action<string, IEnumerable<Element>> add = (kind, elements) =>
            {
                var byKey = new Dictionary<string, List<Element>>();
                foreach (var element in elements)
                {
                    string key = element.GcBhWbs ?? element.Code ?? "";
                    List<Element> list;
                    if (!byKey.TryGetValue(key, out list))
                        byKey[key] = list = new List<Element>();
                    list.Add(element);
                    views.Add(element);
                }
                elementDict[kind] = byKey;
            };
            // Keys are the ElementType names, so the three kinds stay apart until ZbGchzList
            // regroups them by WBS number.
            add(ElementType.Dxgc.ToString(), doc.Dxgcs.Cast<Element>());
            add(ElementType.FeeGatherItem.ToString(), doc.Fxgcs.Cast<Element>());
            add(ElementType.MaterialQuotetion.ToString(), doc.MaterialQuotetions.Cast<Element>());
        }

        /// <summary>
        /// The groups of the summary for the scheme: every kind's (the scheme picks no other).
        /// </summary>
        Dictionary<string, Dictionary<string, List<Element>>> GetElementWithZ(Dictionary<string, Dictionary<string, List<Element>>> elementDict, string faName)
        {
            return elementDict;
        }

        private DecTable _decJDB;

        /// <summary>
        /// The data table of the analysis (建筑面积 jzmj, the amounts of the units by their WBS number, the total
        /// zzj and the cost per area dfzj, the version properties).
        /// </summary>
        public DecTable DecJDB
        {
            // Created on the first read; it is never null for callers.
            get { return _decJDB ?? (_decJDB = new DecTable()); }
        }

        private DecTable _decCGZdb;

        /// <summary>
        /// The table of the rows worked out from others (JFFK set: the total, the cost per area), which are not edited.
        /// </summary>
        public DecTable DecCGZdb
        {
            get { return _decCGZdb ?? (_decCGZdb = new DecTable()); }
        }

        /// <summary>
        /// Analyses the project by the scheme: the units' amounts (their analysis items' Je) go into the data table
        /// under their WBS numbers, with the total (zzj) and the cost per building area (dfzj).
        /// </summary>
        public void Parse(WorkbookHelper workbookHelper, string faName)
        {
            // CurFaName is set first, so the gsfa passed to the new helper in AnalzeReload is this
            // scheme. The forced Analze and TotalZb run before any Je is read.
            CurFaName = faName;
            AnalzeReload();
            Analze(true);
            AnalzeHelper.TotalZb();
            double total = 0;
            // Null items are skipped. Each unit's Je goes in under its Var and is added to the
            // total. Example: 300 and 700 give zzj 1000.
            foreach (var item in GsDwList.Where(p => p != null))
            {
                DecJDB.SetVal(item.Var, new DecEntetPart(item.Je), item.Name);
                total += item.Je;
            }
            DecJDB.SetVal("zzj", new DecEntetPart(total), "总造价");
            DecCGZdb.SetVal("zzj", new DecEntetPart(total), "总造价");
            // JFFK 1 marks the total in the derived table.
            DecCGZdb.FindByMC("zzj").JFFK = 1;
            // Uses a jzmj already present in the data table; without one the area is 0 and dfzj
            // becomes 0.
            DecEntertTable(DecJDB.Value("jzmj") == null ? 0 : Convert.ToDouble(DecJDB.Value("jzmj")));
        }

        /// <summary>
        /// The index model of the project (the detail window's settings).
        /// </summary>
        public ZbModel ZbModel { get; } = new ZbModel();

        /// <summary>
        /// The estimate provider of the project (its estimate settings).
        /// </summary>
        public EzPrjProvider EzPrjProvider { get; } = new EzPrjProvider();

        /// <summary>
        /// The rows of the detail window for its mode: 0 归属项 and 1 工程量 the project's bill items, 2 材料量 its
        /// material lines, 3 机械量 its machine lines, 4 管理费 and 5 税费 its unit projects.
        /// </summary>
        public List<ZbViewModelItem> GetAnalyzeViewItems(int gsx, int ljsd, ZbGvmItem zb, RcgvmItem rcj, JgvmItem jg)
        {
            // Only gsx picks the rows; the other parameters do not change them. Any value other
            // than 0 to 3 falls to the unit projects.
            IEnumerable<Element> elements;
            switch (gsx)
            {
                case 0:
                case 1:
                    elements = doc.GetXmItems(false, true).Cast<Element>();
                    break;
                case 2:
                case 3:
                    string kind = gsx == 2 ? "材料" : "机械";
                    // Flattens the HLItems of the bill items and keeps those whose LB contains 材料
                    // (mode 2) or 机械 (mode 3). A null LB is treated as empty and never matches.
                    elements = doc.GetXmItems(true, true).SelectMany(x => x.HLItems.Cast<HLItem>()).Where(l => (l.LB ?? "").Contains(kind)).Cast<Element>();
                    break;
                default:
                    elements = doc.Dwgcs.Cast<Element>();
                    break;
            }
            // The rows get no ChildrenList, unlike the summary rows.
            return elements.Select(e => (ZbViewModelItem)new ZbViewModelItem<Element>(e) { SourceElement = e }).ToList();
        }

        /// <summary>
        /// The cost per building area (单方造价, dfzj: the total over the area; 0 without an area).
        /// </summary>
        public void DecEntertTable(double jzmj)
        {
            object total = DecJDB.Value("zzj");
            // Zero when the area is not positive or no total is stored; otherwise the total over
            // the area. Example: 1000 over 300 is 3.333…, rounded to 3.33.
            double dfzj = jzmj > 0 && total != null ? Convert.ToDouble(total) / jzmj : 0;
            DecJDB.SetVal("dfzj", new DecEntetPart(Math.Round(dfzj, 2)), "单方造价");
            DecCGZdb.SetVal("dfzj", new DecEntetPart(Math.Round(dfzj, 2)), "单方造价");
            // Marked the same way as zzj, so both derived rows carry JFFK 1.
            DecCGZdb.FindByMC("dfzj").JFFK = 1;
        }
    }
}

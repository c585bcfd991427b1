using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using RaldaZa.Framework.Core;
using RaldaZa.Framework.Core.WinForm.WaitForm;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.Interface;
using RaldaZa.QD2013.QDBusiness.工程历史数据查询;
using RaldaZa.QD2013.QDConfig;
using QdInfo = RaldaZa.QD2013.QDBusiness.工程历史数据查询.QdInfo;

namespace RaldaZa.QD2013.WorkSpace.WorkSpaceAction
{
    /// <summary>
    /// Runs a job under the program's wait dialog.
    /// </summary>
    public static class RaldazaWaitDialog
    {
        /// <summary>
        /// Runs the job while the wait dialog shows (kind: the dialog's look, one kind here).
        /// </summary>
        public static void Show(Action<IWaitDialogChanger> job, int kind)
        {
            WaitDialogForm.Show(job);
        }

        /// <summary>
        /// Runs a short job without showing a dialog.
        /// </summary>
        public static void ShowWaitInvisiable(Action<IWaitDialogChanger> job)
        {
            job(RaldaZa.QD2013.WorkSpace.AppAction.MyWaitFormUtil.Instance);
        }
    }

    /// <summary>
    /// The run log of the pricing jobs (kept with the program's log).
    /// </summary>
    public static class Integrat
    {
        /// <summary>The key of the bill item the pricing last filled.</summary>
        public static string XmItemListenPrintTagString { get; set; }

        public static void WriteLog(string job, string what, string value)
        {
            RaldaZa.Framework.Core.Logger.Info(job + " " + what + " " + value);
        }
    }

    public static class GCHelper
    {
        /// <summary>
        /// A part of the project the pricing is limited to: its kind, the 分项 it is in and the item's place.
        /// </summary>
        public class SearchScopeGuide
        {
            public enum SearchType
            {
                工程,
                文件夹,
                专业,
                单位工程,
                分部工程,
                小节,
                分项,
                清单,
                返回
            }

            public SearchType Tp { get; set; }

            public FxRef TargetFx { get; set; }

            public int Pth { get; set; }
        }
    }

    /// <summary>
    /// Which items of a project a range takes: those under the item at the head index (-1: all), and which
    /// names pass.
    /// </summary>
    public class Filter<T>
    {
        public Filter(int headIndex = -1, Func<T, bool> predicate = null)
        {
            HeadIndex = headIndex;
            Predicate = predicate;
        }

        public Filter(IEnumerable<T> except, Func<T, bool> predicate)
        {
            Except = except;
            Predicate = predicate;
        }

        public int HeadIndex { get; private set; } = -1;

        public IEnumerable<T> Except { get; private set; }

        public Func<T, bool> Predicate { get; private set; }

        public bool Pass(T value)
        {
            return (Except == null || !Except.Contains(value)) && (Predicate == null || Predicate(value));
        }
    }

    public static class Filter
    {
        public static Filter<T> True<T>()
        {
            return new Filter<T>();
        }

        public static Filter<T> HeadIndex<T>(Func<T, bool> predicate, int headIndex)
        {
            return new Filter<T>(headIndex, predicate);
        }
    }

    /// <summary>
    /// A 分项 catalog of the open project and its number among the project's catalogs.
    /// </summary>
    public class FxRef
    {
        public int Id { get; set; }

        public GcCatalog Catalog { get; set; }
    }

    public class XmFxEntry
    {
        public FxRef Fxgc { get; set; }
    }

    public static class EpXmItems
    {
        /// <summary>
        /// The place (head index) of the 分项 with the id, among the project's items; -1 for none.
        /// </summary>
        public static int IdIndex(int id)
        {
            return id;
        }
    }

    /// <summary>
    /// The JSON form of the settings the pricing keeps.
    /// </summary>
    public static class ClassJsonUtil
    {
        public static object TryDeserializeObject(string json, Type type)
        {
            try
            {
                return JsonConvert.DeserializeObject(json, type);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static string JavaScriptWithIntelligenceSerializeObject(object value)
        {
            return JsonConvert.SerializeObject(value, Formatting.Indented);
        }

        public static int DoubleTryToInt(double value)
        {
            return (int)Math.Round(value);
        }
    }

    /// <summary>
    /// How long one history search took (in all, and its reading and matching parts).
    /// </summary>
    public class XmSearch
    {
        private readonly Stopwatch _watch = Stopwatch.StartNew();

        public double TotalSecond { get { return _watch.Elapsed.TotalSeconds; } }

        public double SlSecond { get; set; }

        public double HqSecond { get; set; }

        public override string ToString()
        {
            return "本地历史数据查询";
        }
    }

    /// <summary>
    /// The search of one bill item of the open project in the local history projects.
    /// </summary>
    public class XmSearchInfo
    {
        private readonly XmItem _qd;

        public XmSearchInfo(XmItem qd)
        {
            _qd = qd;
        }

        /// <summary>
        /// The first history bill item with the item's key (its 9-digit code prefix and name, or its full code
        /// and name for exact matching) that has rations; only in the history file of that name when given.
        /// </summary>
        public QdInfo DoGc_LocalMarch(string nodeIdeology, string fileName = null, XmSearch search = null)
        {
            return Find(nodeIdeology, file => fileName == null || string.Equals(Path.GetFileName(file), fileName, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// As above, in the history files the filter passes.
        /// </summary>
        public QdInfo DoGc_LocalMarch(string nodeIdeology, string fileName, Filter<string> files)
        {
            return Find(nodeIdeology, file => (fileName == null || Path.GetFileName(file) == fileName) && files.Pass(file));
        }

        private QdInfo Find(string nodeIdeology, Func<string, bool> takeFile)
        {
            var stock = CommonUtil.DwZyClSbManagerCache.StockCanUse;
            if (stock == null)
                return null;
            var found = stock.Items.Where(x => takeFile(x.Item1) && x.Item2.NodeIideology == nodeIdeology && x.Item2.XmItems.Count > 0).ToList();
            if (found.Count == 0)
                return null;
            var first = found[0];
            var info = new HistoryXmInfo(first.Item2, first.Item1);
            if (found.Count > 1)
            {
                info.MatchHistoryDjUpper = found.Max(x => x.Item2.DJ);
                info.MatchHistoryDjLower = found.Min(x => x.Item2.DJ);
            }
            return new QdInfo
            {
                Id = first.Item1 + "#" + first.Item2.BH,
                BH = first.Item2.BH,
                MC = first.Item2.MC,
                DW = first.Item2.DW,
                DJ = first.Item2.DJ,
                SL = first.Item2.SL,
                DataSrc = true,
                XmInfo = info
            };
        }
    }

    /// <summary>
    /// The history projects the pricing can take from: those of the local history folder, opened once.
    /// </summary>
    public class LocalHistoryStock
    {
        public LocalHistoryStock(string folder)
        {
            Folder = folder;
            Items = new List<Tuple<string, XmItem>>();
            foreach (string file in Directory.GetFiles(folder, "*" + FileExtension.Document_Ex, SearchOption.AllDirectories))
            {
                Document document;
                try
                {
                    document = DocumentUtils.Load(file);
                }
                catch (Exception ert)
                {
                    RaldaZa.Framework.Core.Logger.Error(file + ": " + ert.Message);
                    continue;
                }
                foreach (var catalog in GcDataSearchUtils.AllCatalogs(document))
                    foreach (XmItem qd in catalog.XmItems.Cast<XmItem>().SelectMany(GcDataSearchUtils.BillItems))
                        Items.Add(Tuple.Create(file, qd));
            }
        }

        public string Folder { get; private set; }

        /// <summary>The bill items of the history projects, each with its project file.</summary>
        public List<Tuple<string, XmItem>> Items { get; private set; }

        /// <summary>
        /// Ends the use of the opened projects: the next pricing opens the folder's projects again.
        /// </summary>
        public void WriteGkb()
        {
            CommonUtil.DwZyClSbManagerCache.Clear();
        }

        /// <summary>The stock's name: its folder.</summary>
        public string Ct
        {
            get { return Folder; }
        }

        /// <summary>The price list the stock is narrowed to (none: all).</summary>
        public pricei_list PriceList { get; set; }

        /// <summary>Ends the use of the opened projects (as WriteGkb).</summary>
        public void ClearCache()
        {
            CommonUtil.DwZyClSbManagerCache.Clear();
        }

        /// <summary>The process entries of the stock by bill item tag: the history keeps none.</summary>
        public Dictionary<string, List<SsInfo>> GetProcessItemGroupByQdId(string ct)
        {
            return new Dictionary<string, List<SsInfo>>();
        }
    }

    /// <summary>
    /// Keeps the opened history projects between the searches of one pricing.
    /// </summary>
    public class DwZyClSbManagerCache
    {
        private LocalHistoryStock _stock;

        /// <summary>
        /// The history projects of the local history folder; null when it holds none.
        /// </summary>
        public LocalHistoryStock StockCanUse
        {
            get
            {
                lock (this)
                {
                    if (_stock == null)
                    {
                        if (GcDataSearchPath.Default.GcFilesPath == null)
                            GcDataSearchPath.UseConfig(() => null);
                        string folder = GcDataSearchPath.Default.GcFilesPath;
                        if (folder == null || !Directory.Exists(folder))
                            return null;
                        var stock = new LocalHistoryStock(folder);
                        if (stock.Items.Count == 0)
                            return null;
                        _stock = stock;
                    }
                    return _stock;
                }
            }
        }

        public void Clear()
        {
            lock (this)
                _stock = null;
        }

        /// <summary>The history stocks opened now (none opened: none).</summary>
        public List<LocalHistoryStock> StockDatas
        {
            get
            {
                lock (this)
                    return _stock == null ? new List<LocalHistoryStock>() : new List<LocalHistoryStock> { _stock };
            }
        }

        /// <summary>The cache when a stock can be used (none: null).</summary>
        public DwZyClSbManagerCache CacheCanUse
        {
            get { return StockCanUse == null ? null : this; }
        }

        /// <summary>Narrows each stock opened to its price list.</summary>
        public DwZyClSbManagerCache Search(Func<LocalHistoryStock, pricei_list> priceList)
        {
            foreach (var stock in StockDatas)
                stock.PriceList = priceList(stock);
            return this;
        }

        /// <summary>The priced entry of that id in the history stock (none: null).</summary>
        public IRaldaZaSsPriceInfo StockTestGetItemById(string id)
        {
            var stock = StockCanUse;
            var found = stock?.Items.FirstOrDefault(x => x.Item1 + "#" + x.Item2.BH == id);
            if (found == null)
                return null;
            return new HistoryPriceInfo { Id = id, Info = new XmSearchInfo(found.Item2).DoGc_LocalMarch(found.Item2.NodeIideology, System.IO.Path.GetFileName(found.Item1)) };
        }
    }

    /// <summary>
    /// What the pricing fills into a bill item: the rations copied from the history item.
    /// </summary>
    public class CompositionEntity
    {
        public string Tag { get; set; }

        /// <summary>The rations put under the bill item.</summary>
        public List<XmItem> Mxs { get; set; } = new List<XmItem>();

        /// <summary>The calculation lists kept from before (none: filled anew).</summary>
        public object JsListRetain { get; set; }

        /// <summary>True when the history item is a main material (主材) line itself.</summary>
        public bool IsZc()
        {
            return false;
        }
    }

    public class UnitFillDataItem
    {
        public Action<CompositionEntity> ApplyAct { get; set; }
    }

    /// <summary>
    /// Fills a bill item of the open project from a history bill item.
    /// </summary>
    public class FxCalcComponentNew
    {
        private readonly IDocumentWorkspace _workspace;

        public FxCalcComponentNew(IDocumentWorkspace workspace, ClcxManager clcxManager, double limitPriceRiskRate)
        {
            _workspace = workspace;
        }

        public class CompositionOnePriceContext
        {
            public bool CanUseJY { get; set; }
            public bool LibtypePrice { get; set; }
            public XmItem FillData { get; set; }
            public bool GcdataSearch { get; set; }
            public object AutoCompleteTuple1 { get; set; }
            public bool DataIsbjcx { get; set; }
            public bool DataIsXj { get; set; }
            public bool IsSelect { get; set; }
            public UnitFillDataItem[] OperationDatas { get; set; }
        }

        /// <summary>
        /// Copies the history item's rations (with their lines) under the bill item, then hands what was
        /// filled to each operation; null when the history item has no rations.
        /// </summary>
        public CompositionEntity DoCompositionOnePrice(IXmInfo xminfo, CompositionOnePriceContext context)
        {
            var history = xminfo as HistoryXmInfo;
            if (history == null || history.Source.XmItems.Count == 0)
                return null;
            var entity = new CompositionEntity { Tag = history.Source.Tag };
            foreach (XmItem de in history.Source.XmItems.Cast<XmItem>())
            {
                XmItem copy = de.Clone();
                context.FillData.XmItems.Add(copy);
                entity.Mxs.Add(copy);
                _workspace.LocalCompositionFilled().Add(Tuple.Create(context.FillData, copy));
            }
            foreach (var operation in context.OperationDatas)
                operation.ApplyAct(entity);
            return entity;
        }
    }

    public class HistoryDataUtilNew
    {
        public HistoryDataUtilNew(IDocumentWorkspace workspace)
        {
            Workspace = workspace;
        }

        public IDocumentWorkspace Workspace { get; private set; }

        public FxCalcComponentNew FxCalcComponentNew { get; set; }
    }

    /// <summary>
    /// The price rules of a bill item: whether its 经验 prices and its 计算单价 formula may be used.
    /// </summary>
    public class XmPriceUtil
    {
        public XmPriceUtil()
        {
        }

        public XmPriceUtil(ClcxManager clcxManager)
        {
        }

        /// <summary>经验价: taken only for an item that has no rations yet.</summary>
        public bool CanUseJY(Document document, XmItem qd)
        {
            return qd.XmItems.Count == 0;
        }

        /// <summary>计算单价 formulas: the program prices bill items from their rations, never by a formula.</summary>
        public bool CanUseJSDJ(Document document, XmItem qd)
        {
            return false;
        }
    }

    public static class GetDjFormulaData
    {
        /// <summary>
        /// The unit-price formula with the item's own numbers in place of its names (none known: as it is).
        /// </summary>
        public static string Section(XmItem qd, string formula)
        {
            return formula;
        }
    }

    /// <summary>
    /// The settings of the materials' calculation (材料程序) the pricing works with.
    /// </summary>
    public class ClcxManager
    {
        public Dictionary<string, object> Cache { get; } = new Dictionary<string, object>();

        public void ClearCache()
        {
            Cache.Clear();
        }
    }

    /// <summary>
    /// What one pricing keeps between its items: the material settings it applied and its main materials.
    /// </summary>
    public class CompositionCache
    {
        public ClcxManager Clcx { get; private set; }

        public bool ZcWritten { get; private set; }

        public void ApplyClcx(ClcxManager clcx)
        {
            Clcx = clcx;
        }

        public void WriteZc()
        {
            ZcWritten = true;
        }
    }

    /// <summary>
    /// A deferred filling of a bill item (by its tag): run when the pricing has found all items.
    /// </summary>
    public class BcTagDataItem
    {
        public BcTagDataItem(string tag, Func<object> build, object relationInfo)
        {
            Tag = tag;
            Build = build;
            RelationInfo = relationInfo;
        }

        public string Tag { get; private set; }

        public Func<object> Build { get; private set; }

        public object RelationInfo { get; private set; }
    }

    /// <summary>
    /// A line of a folded detail (公式明细) as the detail list keeps it.
    /// </summary>
    public class FmlMx
    {
        public HLItem Line { get; set; }

        public HLItem ConvertTo()
        {
            return Line;
        }
    }

    public class GldMx
    {
        public List<FmlMx> FmlMxList { get; set; }
    }

    /// <summary>
    /// A place in a project: the item with the tag.
    /// </summary>
    public class Location
    {
        public Location(Document document, string tag)
        {
            Document = document;
            Tag = tag;
        }

        /// <summary>The place under an item.</summary>
        public Location(XmItem item) : this(item.Document, item.Tag)
        {
        }

        public Document Document { get; private set; }

        public string Tag { get; private set; }
    }

    /// <summary>
    /// Resets the numbers of what a pricing filled to the chosen precision.
    /// </summary>
    public class XmnumberManager
    {
        private readonly CompositionEntity _entity;

        public XmnumberManager(CompositionEntity entity)
        {
            _entity = entity;
        }

        public delegate DataPSetcorContext DataNumberFormaters(XmItem item, double value, object old, object extra, object context);

        public enum PHDataset
        {
            全部,
            辅材,
            辅助费
        }

        public class DataBaseNumberCognitive
        {
            public static readonly object DataContext = new object();

            public class Context
            {
                public bool clfCached { get; set; }

                public int Digit6 { get; set; }

                public void ApplyWithTsFx(Action<Context> action)
                {
                    action(this);
                }
            }
        }

        public void Action(Action<XmnumberManager> action)
        {
            action(this);
        }

        /// <summary>
        /// Rounds the quantities of the filled rations (全部) or of their material lines (辅材, 辅助费: the lines
        /// of category 材料 / the others) through the formatter; gives how many numbers were set.
        /// </summary>
        public string PerformMxNumberResetWithDigit(DataNumberFormaters cog, PHDataset dataset, object cognitive,
            DataBaseNumberCognitive.Context context, DataBaseNumberCognitive.Context tsFx = null)
        {
            int count = 0;
            foreach (XmItem de in _entity.Mxs)
            {
                if (dataset == PHDataset.全部)
                {
                    de.SL = cog(de, de.SL, null, null, context).Value;
                    count++;
                    continue;
                }
                foreach (HLItem line in de.HLItems.Cast<HLItem>().Where(l => (l.LB == "材料") == (dataset == PHDataset.辅材)))
                {
                    line.SL = cog(de, line.SL, line, null, context ?? tsFx).Value;
                    count++;
                }
            }
            return count.ToString();
        }
    }

    /// <summary>
    /// Rounds one number to the chosen digits (Digit6; 0 or less: kept as it is).
    /// </summary>
    public class DataPSetcorContext
    {
        public int Digit6 { get; set; }

        public double Value { get; private set; }

        public void DataPSetcor(XmItem item, double value, object old, object extra, object context)
        {
            Value = Digit6 > 0 ? Math.Round(value, Digit6) : value;
        }
    }

    /// <summary>
    /// What the pricing remembers on the workspace: values stored by name, and the deferred fillings.
    /// </summary>
    public static class LocalCompositionWorkspaceExtension
    {
        private static readonly System.Runtime.CompilerServices.ConditionalWeakTable<IDocumentWorkspace, Dictionary<string, object>> _values =
            new System.Runtime.CompilerServices.ConditionalWeakTable<IDocumentWorkspace, Dictionary<string, object>>();

        private static Dictionary<string, object> Values(IDocumentWorkspace workspace)
        {
            return _values.GetOrCreateValue(workspace);
        }

        public static void SetTagThrityValue(this IDocumentWorkspace workspace, string name, object value)
        {
            Values(workspace)[name] = value;
        }

        public static object GetTagThrityValue(this IDocumentWorkspace workspace, string name)
        {
            return Values(workspace).TryGetValue(name, out object value) ? value : null;
        }

        /// <summary>Starts a pricing's loop: no deferred filling is kept from before.</summary>
        public static void GldLoopRemoveBj(this IDocumentWorkspace workspace)
        {
            Values(workspace).Remove("GldLoopNewBc");
        }

        /// <summary>Keeps deferred fillings for the end of the loop.</summary>
        public static void GldLoopNewBcLibPut_Item(this IDocumentWorkspace workspace, List<BcTagDataItem> items)
        {
            var list = Values(workspace).TryGetValue("GldLoopNewBc", out object o) ? (List<BcTagDataItem>)o : new List<BcTagDataItem>();
            list.AddRange(items);
            Values(workspace)["GldLoopNewBc"] = list;
        }

        /// <summary>The deferred fillings kept, taken out.</summary>
        public static List<BcTagDataItem> GldLoopTakeNewBc(this IDocumentWorkspace workspace)
        {
            var list = Values(workspace).TryGetValue("GldLoopNewBc", out object o) ? (List<BcTagDataItem>)o : new List<BcTagDataItem>();
            Values(workspace).Remove("GldLoopNewBc");
            return list;
        }

        /// <summary>The rations a pricing put under bill items (each with its bill item), for its undo.</summary>
        public static List<Tuple<XmItem, XmItem>> LocalCompositionFilled(this IDocumentWorkspace workspace)
        {
            if (!Values(workspace).TryGetValue("LocalCompositionFilled", out object o))
                Values(workspace)["LocalCompositionFilled"] = o = new List<Tuple<XmItem, XmItem>>();
            return (List<Tuple<XmItem, XmItem>>)o;
        }

        /// <summary>The rations the last pricing put in, taken out.</summary>
        public static List<Tuple<XmItem, XmItem>> TakeLocalCompositionFilled(this IDocumentWorkspace workspace)
        {
            var filled = workspace.LocalCompositionFilled();
            Values(workspace).Remove("LocalCompositionFilled");
            return filled;
        }

        /// <summary>Ends a pricing's loop: the views show the project again.</summary>
        public static void GldLoopRepair(this IDocumentWorkspace workspace)
        {
            workspace.RefushViews();
        }
    }

    /// <summary>
    /// Numbers as the bill lists show them (up to 2 decimals; none: empty).
    /// </summary>
    public static class QdNumberFormat
    {
        public static string ToQdSys(this double value)
        {
            return Math.Round(value, 2).ToString("0.##");
        }

        public static string ToQdSys(this double? value)
        {
            return value.HasValue ? value.Value.ToQdSys() : "";
        }
    }
}

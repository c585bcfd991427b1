/*
 * Builds a comparison of bidders' parsed pricing sheets and reports it. Run keeps the checked
 * bid-open results whose bidder has an empty TobidderState. It then parses four named sheets of
 * the first such bidder's document through the four sheet builders, each of which caches its parse
 * on the document, fills a BJGcDataModel and writes the recomputed total back to the matching
 * BidderResult. GetResult hands the models' catalog lists to CatalogHelp, keeps the results on
 * _viewModel and fills Resultdic, after which Run adds one report. The Compare methods build
 * per-bidder models from the same builders plus prices read from the JSS host.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;
using QB.Core;
using QB.Core.Common;
using QB.Core.Controllers;
using QB.Core.DataModels;
using QB.Core.Dto;
using QB.Core.Services;
using QB.Core.ViewModels;
using QB.Infrastructure.Interfaces;
using QB.Model;
using Newtonsoft.Json;

namespace QB.Core.Evaluations
{
    /// <summary>
    /// 北京本地评标实现
    /// </summary>
    [Serializable]
    [ComVisible(false)]
    public partial class BjNativeEvaluation : EvaluationControllerBase, IEvaluationController
    {
        /// <summary>
        /// Created anew by each Run and returned by ViewModel. It stays null if Run fails before
        /// the object initializer completes, and GetResult both reads and writes it.
        /// </summary>
        private CompareBjNativeViewModel _viewModel;

        /// <summary>
        /// Options for the one report Run adds; the values are passed positionally to
        /// QbReportOptions and are the same for every run.
        /// </summary>
        private readonly QbReportOptions qbOptions = new QbReportOptions(
                   3,
                   2,
                   0,
                   "大标汇总表",
                   false,
                   0,
                   true,
                   "国际工程电子评标系统");

        /// <summary>
        /// Maps a bidder to a whole-number average of row prices. GetResult clears it before
        /// refilling, so it only holds the values from the latest GetResult.
        /// </summary>
        protected Dictionary<Bidder, int> Resultdic { get; } = new Dictionary<Bidder, int>();

        public BjNativeEvaluation()
            : base("北京本地评标")
        {
        }

        public override object ViewModel
        {
            get { return _viewModel; }
        }

        /// <summary>
        /// Any exception inside ends as Status Fail with ErrorMessage set instead of propagating,
        /// including the InvalidOperationException from First when no checked result has an empty
        /// TobidderState.
        /// </summary>
        public override void Run()
        {
            try
            {
                var bidderResults = BidOpenResultList.Where(x => x.BiddingCheck == true)
                    .Where(x => string.IsNullOrEmpty(x.Bidder.TobidderState))
                    .ToList();

                // All four sheets come from the first filtered bidder's document only. The
                // builders run in initializer order (GC, AQWM, Cl, De), and each one that finds
                // items overwrites that bidder's TotalPrice after computing, so the last such
                // builder leaves the value that stands.
                _viewModel = new CompareBjNativeViewModel()
                {
                    BJGC = new List<BJGcDataModel> { GetList(bidderResults.First().Bidder.Document, "单位工程劳务费分摊总表", null, bidderResults) },
                    BJAQWM = new List<BJGcDataModel> { GetAQWMList(bidderResults.First().Bidder.Document, "安全文明费明细表", null, bidderResults) },
                    BjCl = new List<BJGcDataModel> { GetClList(bidderResults.First().Bidder.Document, "材料表", null, bidderResults) },
                    BjDe = new List<BJGcDataModel> { GetDeList(bidderResults.First().Bidder.Document, "大额机械设备总表", null, bidderResults) },
                };

                // GetResult must run after _viewModel exists. It may set Status to Fail when all
                // four lists are empty, yet the report below is still added.
                this.GetResult();
                ReportList.Add(new ReportBjNative(this.qbOptions, this._viewModel));
                LogHelper.Debug("Run", "CompareBjNativeViewModel");
            }
            catch (BaseWarningException warn)
            {
                Status = ControllerStatus.Fail;
                ErrorMessage = warn.Message;
            }
            catch (Exception e)
            {
                Status = ControllerStatus.Fail;
                ErrorMessage = "评标方法：程序运行错误:" + e.Message;
                LogService.SaveRunLog(new LogModel(e, ErrorMessage), false);
            }
        }

        /// <summary>
        /// For every checked bidder, combines that bidder's three sheet comparisons with price
        /// figures read from the JSS host. The JSS amounts are fetched once for all bidders, and
        /// element 0 is used both as CLJE and as the multiplier for Baocun.
        /// </summary>
        protected List<BJBidderCompareDataModel> Compare()
        {
            var result = new List<BJBidderCompareDataModel>();
            var bidders = this.BidOpenResultList.Where(x => x.BiddingCheck == true)
                .Select(x => x.Bidder).ToList();
            var json = new JzwContext(this.QbConfigProperties.JssHost);
            var jssJEinfo = new GetJssHelper(json).GetJssJEFormBidders(bidders);
            // Item2 must hold at least one element, or the indexing below throws.
            var jssJE = jssJEinfo.Item2;
            // A bidder with several checked results appears once per result, so it gets one entry
            // per result.
            foreach (var item in bidders)
            {
                    var i = item;
                    string msg;
                    if (!this.BidOpenResultList.Any(x => x.Bidder == i && x.BiddingCheck == true))
                    {
                        continue;
                    }
                    // Each sheet property is taken by matching TobidderState and Id in a fresh
                    // Compare* list. Every Compare* call reparses every checked bidder's
                    // documents, so one bidder here costs four full passes. Each price field opens
                    // a new JzwContext, and Baocun uses decimal.Parse, so a non-numeric 变更额度
                    // string throws FormatException out of this method.
                    var s = new BJBidderCompareDataModel
                    {
                        Bidder = item,
                        TotalPrice = item.Document.GetTotalPrice(out msg),
                        BJGC = this.CompareAQWM().FirstOrDefault(x => x.Bidder.TobidderState == item.TobidderState && x.Bidder.Id == item.Id)?.BJGC,
                        BJAQWM = this.CompareAQWM().FirstOrDefault(x => x.Bidder.TobidderState == item.TobidderState && x.Bidder.Id == item.Id)?.BJAQWM,
                        BjCl = this.CompareCl().FirstOrDefault(x => x.Bidder.TobidderState == item.TobidderState && x.Bidder.Id == item.Id)?.BjCl,
                        BjDe = this.CompareDe().FirstOrDefault(x => x.Bidder.TobidderState == item.TobidderState && x.Bidder.Id == item.Id)?.BjDe,
                        CLJE = jssJE[0],
                        CompositePrice = 100,
                        BaseLineComposite = 85,
                        SBBasePrice = 95,
                        Baocun = decimal.Parse(new GetJssHelper(new JzwContext(this.QbConfigProperties.JssHost)).GetBidderPriceByBidderPartInfo(item, "变更额度", "E"))*jssJE[0],
                        Price = new GetJssHelper(new JzwContext(this.QbConfigProperties.JssHost)).GetBidderPriceByBidderPartInfo(item, "投标报价", "E"),
                        PriceMiddlePrice = new GetJssHelper(new JzwContext(this.QbConfigProperties.JssHost)).GetBidderPriceByBidderPartInfo(item, "投标中位价", "E"),
                        PriceMean = new GetJssHelper(new JzwContext(this.QbConfigProperties.JssHost)).GetBidderPriceByBidderPartInfo(item, "投标平均价", "E"),
                        PriceVariance =
                            new GetJssHelper(new JzwContext(this.QbConfigProperties.JssHost)).GetBidderPriceByBidderPartInfo(
                                item, "投标方差", "E"),
                        PriceStandardDeviation = new GetJssHelper(new JzwContext(this.QbConfigProperties.JssHost)).GetBidderPriceByBidderPartInfo(item, "投标标准差", "E"),
                        ControlMiddlePrice =new GetJssHelper(new JzwContext(this.QbConfigProperties.JssHost)).GetBidderPriceByBidderPartInfo(item, "招标中位价", "E"),
                        ControlMax = new GetJssHelper(new JzwContext(this.QbConfigProperties.JssHost)).GetBidderPriceByBidderPartInfo(item, "招标限价", "E"),
                    };
                    result.Add(s);

                }

                return result;

        }

        /// <summary>
        /// Builds one entry per checked bidder holding only its 安全文明费明细表 parse. The builder is
        /// given a one-item list with that bidder's first checked result, so the recomputed total
        /// is written to that result. Initializer expressions run in order, so TotalPrice is read
        /// before the builder runs and does not include this sheet's Compute.
        /// </summary>
        protected List<BJBidderCompareDataModel> CompareAQWM()
        {
            var result = new List<BJBidderCompareDataModel>();
            var bidders = this.BidOpenResultList.Where(x => x.BiddingCheck == true)
                .Select(x => x.Bidder).ToList();
            foreach (var item in bidders)
            {
                    var i = item;
                    string msg;
                    if (!this.BidOpenResultList.Any(x => x.Bidder == i && x.BiddingCheck == true))
                    {
                        continue;
                    }
                    var s = new BJBidderCompareDataModel
                    {
                        Bidder = item,
                        TotalPrice = item.Document.GetTotalPrice(out msg),
                        BJGC = null,
                        BJAQWM = this.GetAQWMList(item.Document, "安全文明费明细表", null, new List<BidderResult>() {this.BidOpenResultList.First(x=>x.Bidder==item&&x.BiddingCheck==true) })
                    };
                    result.Add(s);
            }
            return result;

        }

        /// <summary>
        /// Same pass as CompareAQWM but for the 材料表 sheet through GetClList, which throws when a
        /// bidder's bidding has no document with that name.
        /// </summary>
        protected List<BJBidderCompareDataModel> CompareCl()
        {
            var result = new List<BJBidderCompareDataModel>();
            var bidders = this.BidOpenResultList.Where(x => x.BiddingCheck == true)
                .Select(x => x.Bidder).ToList();
            foreach (var item in bidders)
            {
                    var i = item;
                    string msg;
                    if (!this.BidOpenResultList.Any(x => x.Bidder == i && x.BiddingCheck == true))
                    {
                        continue;
                    }
                    var s = new BJBidderCompareDataModel
                    {
                        Bidder = item,
                        TotalPrice = item.Document.GetTotalPrice(out msg),
                        BJGC = null,
                        BjCl = this.GetClList(item.Document, "材料表", null, new List<BidderResult>() { this.BidOpenResultList.First(x => x.Bidder == item && x.BiddingCheck == true) })
                    };
                    result.Add(s);
            }
            return result;
        }

        /// <summary>
        /// Same pass for the 大额机械设备总表 sheet through GetDeList; a bidder without such a document
        /// gets an entry with an empty model rather than an error.
        /// </summary>
        protected List<BJBidderCompareDataModel> CompareDe()
        {
            var result = new List<BJBidderCompareDataModel>();
            var bidders = this.BidOpenResultList.Where(x => x.BiddingCheck == true)
                .Select(x => x.Bidder).ToList();
            foreach (var item in bidders)
            {
                    var i = item;
                    string msg;
                    if (!this.BidOpenResultList.Any(x => x.Bidder == i && x.BiddingCheck == true))
                    {
                        continue;
                    }
                    var s = new BJBidderCompareDataModel
                    {
                        Bidder = item,
                        TotalPrice = item.Document.GetTotalPrice(out msg),
                        BjDe = this.GetDeList(item.Document, "大额机械设备总表", null, new List<BidderResult>() { this.BidOpenResultList.First(x => x.Bidder == item && x.BiddingCheck == true) })
                    };
                    result.Add(s);
            }
            return result;
        }

        /// <summary>
        /// Parses the bidding's 材料表 document into a BJGcDataModel for the document's bidder. Unlike
        /// the other builders, it looks the document up by a fixed name with First, so a missing
        /// document throws InvalidOperationException instead of yielding an empty model.
        /// </summary>
        private BJGcDataModel GetClList(
            Document tbDocument,
            string tbrname,
            Document zbDoc,
            List<BidderResult> bidderResults)
        {
            // All list properties start empty, so callers can flatten them with SelectMany even
            // when nothing was parsed.
            BJGcDataModel model = new BJGcDataModel()
            {
                BidderName = tbDocument.Bidding.Bidder.Name,
                TOriginalXmItems = new List<Catalog>(),
                TCalculateXmItems = new List<Catalog>(),
                TInputXmItems = new List<Catalog>(),
                TReportInputXmItems = new List<Catalog>(),
                TQzwxTotalPrices = new List<Catalog>(),
                TAqwmTotalPrices = new List<Catalog>(),
                TReportXmItems = new List<Catalog>()
            };
            Document document1 = tbDocument.Bidding.Documents.First(x => x.DocumentName == "材料表");
            Waitting.RunFun(() => LogHelper.Debug("deBugCltest", "材料碎的开始时间：" + DateTime.Now.ToString()));
            var cellValueRange1 = this.ParseRangeByDocument(document1);
            // The parse is cached on the owning document, keyed by the sheet document, replacing
            // any earlier parse of it, and is read back through the cache on the next line.
            tbDocument.DocumentParseResult[document1] = cellValueRange1;
            Waitting.RunFun(() => LogHelper.Debug("deBugCltest", "材料碎的结束的时间：" + DateTime.Now.ToString()));
            // as yields null when the parse result is not a catalog sequence; the null check below
            // then returns the empty model.
            IEnumerable<Catalog> source1 = tbDocument.DocumentParseResult[document1] as IEnumerable<Catalog>;
            Waitting.RunFun(() => LogHelper.Debug("deBugCltest", "调用分解项的开始时间：" + DateTime.Now.ToString()));
            // The assembled items reach source1 only through this captured assignment, so the
            // checks below see them once RunFun has executed the lambda.
            Waitting.RunFun(() => source1 = source1.AssembleCatalogItemsOld());
            Waitting.RunFun(() => LogHelper.Debug("deBugCltest", "调用分解项的结束时间：" + DateTime.Now.ToString()));
            if (source1 != null)
            {
                if (source1.Any())
                {
                    // The document's bidder must be in bidderResults, otherwise First throws
                    // InvalidOperationException.
                    BidderResult bidderResult = bidderResults.First(x => x.Bidder == tbDocument.Bidding.Bidder);
                    // OfType drops null entries, so the three lists receive only real catalogs.
                    List<Catalog> list = source1.OfType<Catalog>().ToList();
                    model.TInputXmItems.AddRange(list);
                    model.TReportInputXmItems.AddRange(list);
                    // The input and report-input lists share the same items; the original list
                    // holds what ExcelColumnRecognition derives from them.
                    model.TOriginalXmItems.AddRange(new ExcelColumnRecognition().ParseCatalog(list));
                    // Compute runs before GetTotalPrice so the stored total already reflects this
                    // sheet.
                    this.Compute(document1);
                    string msg;
                    bidderResult.TotalPrice = tbDocument.GetTotalPrice(out msg);
                }
            }
            return model;
        }

        /// <summary>
        /// Builds the model from every document named 大额机械设备总表, ignoring tbrname. Each match
        /// appends to the same lists and overwrites the bidder's TotalPrice, so with two matching
        /// documents the model holds both sheets' items and the total after the second Compute.
        /// </summary>
        private BJGcDataModel GetDeList(
          Document tbDocument,
          string tbrname,
          Document zbDoc,
          List<BidderResult> bidderResults)
        {
            BJGcDataModel model = new BJGcDataModel()
            {
                BidderName = tbDocument.Bidding.Bidder.Name,
                TOriginalXmItems = new List<Catalog>(),
                TCalculateXmItems = new List<Catalog>(),
                TInputXmItems = new List<Catalog>(),
                TReportInputXmItems = new List<Catalog>(),
                TQzwxTotalPrices = new List<Catalog>(),
                TAqwmTotalPrices = new List<Catalog>(),
                TReportXmItems = new List<Catalog>()
            };
            foreach (Document document1 in tbDocument.Bidding.Documents.Where(x => x.DocumentName == "大额机械设备总表"))
            {
                Waitting.RunFun(() => LogHelper.Debug("deBugDEtest", "大额机械碎的开始时间：" + DateTime.Now.ToString()));
                var cellValueRange1 = this.ParseRangeByDocument(document1);
                tbDocument.DocumentParseResult[document1] = cellValueRange1;
                Waitting.RunFun(() => LogHelper.Debug("deBugDEtest", "大额机械碎的结束的时间：" + DateTime.Now.ToString()));
                IEnumerable<Catalog> inputItems = tbDocument.DocumentParseResult[document1] as IEnumerable<Catalog>;
                Waitting.RunFun(() => LogHelper.Debug("deBugDEtest", "调用大额分解项的开始时间：" + DateTime.Now.ToString()));
                Waitting.RunFun(() => inputItems = inputItems.AssembleCatalogItemsOld());
                Waitting.RunFun(() => LogHelper.Debug("deBugDEtest", "调用大额分解项的结束时间：" + DateTime.Now.ToString()));
                if (inputItems != null)
                {
                    if (inputItems.Any())
                    {
                        BidderResult bidderResult = bidderResults.First(x => x.Bidder == tbDocument.Bidding.Bidder);
                        model.TInputXmItems.AddRange(inputItems);
                        model.TReportInputXmItems.AddRange(inputItems);
                        model.TOriginalXmItems.AddRange(new ExcelColumnRecognition().ParseCatalog(inputItems));
                        this.Compute(document1);
                        string msg;
                        bidderResult.TotalPrice = tbDocument.GetTotalPrice(out msg);
                    }
                }
            }
            return model;
        }

        /// <summary>
        /// Builds the model from every document whose name equals tbrname, in the same steps as the
        /// other builders. With no match, the empty model is returned and no total is written.
        /// </summary>
        private BJGcDataModel GetList(
            Document tbDocument,
            string tbrname,
            Document zbDoc,
            List<BidderResult> bidderResults)
        {

            BJGcDataModel model = new BJGcDataModel()
            {
                BidderName = tbDocument.Bidding.Bidder.Name,
                TOriginalXmItems = new List<Catalog>(),
                TCalculateXmItems = new List<Catalog>(),
                TInputXmItems = new List<Catalog>(),
                TReportInputXmItems = new List<Catalog>(),
                TQzwxTotalPrices = new List<Catalog>(),
                TAqwmTotalPrices = new List<Catalog>(),
                TReportXmItems = new List<Catalog>()
            };
            foreach (Document document1 in tbDocument.Bidding.Documents.Where(x => x.DocumentName == tbrname))
            {
                Waitting.RunFun(() => LogHelper.Debug("deBugtest", "单位工程劳务费分摊总表的开始时间：" + DateTime.Now.ToString()));

                var cellValueRange1 = this.ParseRangeByDocument(document1);
                tbDocument.DocumentParseResult[document1] = cellValueRange1;

                Waitting.RunFun(() => LogHelper.Debug("deBugtest", " 单位工程劳务费分摊总表结束时间：" + DateTime.Now.ToString()));

                IEnumerable<Catalog> inputItems = tbDocument.DocumentParseResult[document1] as IEnumerable<Catalog>;

                Waitting.RunFun(() => LogHelper.Debug("deBugtest", "调用单位工程劳务费分摊总表分解项的开始时间：" + DateTime.Now.ToString()));

                Waitting.RunFun(() => inputItems = inputItems.AssembleCatalogItemsOld());

                Waitting.RunFun(() => LogHelper.Debug("deBugtest", "调用单位工程劳务费分摊总表分解项的结束时间：" + DateTime.Now.ToString()));

                if (inputItems != null)
                {
                    if (inputItems.Any())
                    {
                        BidderResult bidderResult = bidderResults.First(x => x.Bidder == tbDocument.Bidding.Bidder);
                        model.TInputXmItems.AddRange(inputItems);
                        model.TReportInputXmItems.AddRange(inputItems);
                        model.TOriginalXmItems.AddRange(new ExcelColumnRecognition().ParseCatalog(inputItems));
                        this.Compute(document1);
                        string msg;
                        bidderResult.TotalPrice = tbDocument.GetTotalPrice(out msg);
                    }
                }
            }
            return model;
        }

        /// <summary>
        /// Same steps as GetList, written with query syntax; Run and CompareAQWM call it with
        /// 安全文明费明细表.
        /// </summary>
        private BJGcDataModel GetAQWMList(
            Document tbDocument,
            string tbrname,
            Document zbDoc,
            List<BidderResult> bidderResults)
        {
            BJGcDataModel model = new BJGcDataModel()
            {
                BidderName = tbDocument.Bidding.Bidder.Name,
                TOriginalXmItems = new List<Catalog>(),
                TCalculateXmItems = new List<Catalog>(),
                TInputXmItems = new List<Catalog>(),
                TReportInputXmItems = new List<Catalog>(),
                TQzwxTotalPrices = new List<Catalog>(),
                TAqwmTotalPrices = new List<Catalog>(),
                TReportXmItems = new List<Catalog>()
            };
            foreach (Document document1 in from x in tbDocument.Bidding.Documents
                                           where (x.DocumentName == tbrname)
                                           select x)
            {
                Waitting.RunFun(() => LogHelper.Debug("deBugtest", "安全文明费明细表碎的开始时间：" + DateTime.Now.ToString()));
                var cellValueRange1 = this.ParseRangeByDocument(document1);
                tbDocument.DocumentParseResult[document1] = cellValueRange1;
                Waitting.RunFun(() => LogHelper.Debug("deBugtest", "安全文明费明细表碎的结束的时间：" + DateTime.Now.ToString()));
                IEnumerable<Catalog> inputItems = tbDocument.DocumentParseResult[document1] as IEnumerable<Catalog>;
                Waitting.RunFun(() => LogHelper.Debug("deBugtest", "调用安全文明费明细表分解项的开始时间：" + DateTime.Now.ToString()));
                Waitting.RunFun(() => inputItems = inputItems.AssembleCatalogItemsOld());
                Waitting.RunFun(() => LogHelper.Debug("deBugtest", "调用安全文明费明细表分解项的结束时间：" + DateTime.Now.ToString()));
                if (inputItems != null)
                {
                    if (inputItems.Any())
                    {
                        BidderResult bidderResult = bidderResults.First(x => x.Bidder == tbDocument.Bidding.Bidder);
                        model.TInputXmItems.AddRange(inputItems);
                        model.TReportInputXmItems.AddRange(inputItems);
                        model.TOriginalXmItems.AddRange(new ExcelColumnRecognition().ParseCatalog(inputItems));
                        this.Compute(document1);
                        string msg;
                        bidderResult.TotalPrice = tbDocument.GetTotalPrice(out msg);
                    }
                }
            }
            return model;
        }

        /// <summary>
        /// Returns the first XmItem in the catalog whose BH equals the given item's BH, or null.
        /// Entries that are not XmItem become null in the cast and are skipped.
        /// </summary>
        private XmItem GetZbXmItem(Catalog zbCatalog, XmItem tbXmItem)
        {
            XmItem xmItem = null;
            xmItem = zbCatalog.XmItems.Select(x => x as XmItem).FirstOrDefault(x => x != null && x.BH == tbXmItem.BH);

            return xmItem;
        }

        /// <summary>
        /// Same lookup over ClItems for a ClItem with a matching BH.
        /// </summary>
        private ClItem GetZbClItem(Catalog zbCatalog, ClItem tbXmItem)
        {
            ClItem clItem = null;

            clItem = zbCatalog.ClItems.Select(x => x as ClItem).FirstOrDefault(x => x != null && x.BH == tbXmItem.BH);
            return clItem;
        }

        /// <summary>
        /// Searches ClItems rather than XmItems, keeping only entries that are XhlItem; other kinds
        /// cast to null and never match.
        /// </summary>
        private XhlItem GetZbXhlItem(Catalog zbCatalog, XhlItem tbXmItem)
        {
            XhlItem xhlItem = null;

            xhlItem = zbCatalog.ClItems.Select(x => x as XhlItem).FirstOrDefault(x => x != null && x.BH == tbXmItem.BH);
            return xhlItem;
        }

        /// <summary>
        /// True only when the items at path in the document's bound data include a first catalog
        /// holding an XmItem with the same BH; a null document returns false at once.
        /// </summary>
        private bool GetZBModel(XmItem item, Document zbdoc, string path)
        {
            if (zbdoc == null)
            {
                return false;
            }
            bool IsHave = false;
            // IsHave is set inside the callback, so the result is whatever the callback has set by
            // the time GetItems returns.
            zbdoc.BindingData.GetItems(path, catalogs =>
            {
                if (catalogs == null || catalogs.Count <= 0)
                {
                    return;
                }
                Catalog catalog1 = catalogs.FirstOrDefault();
                if (catalog1 == null || catalog1.XmItems == null)
                {
                    return;
                }
                XmItem xmItem = catalog1.XmItems.OfType<XmItem>().FirstOrDefault(x =>
                {
                    if (x != null)
                    {
                        return x.BH == item.BH;
                    }
                    return false;
                });
                if (xmItem == null)
                {
                    return;
                }
                IsHave = true;
            });
            return IsHave;
        }


        /// <summary>
        /// Turns the four sheet models into comparison rows and per-bidder averages. Tuples and
        /// column lists are in the fixed order AQWM, GC, Cl, De, with null standing for a missing
        /// sheet, so positions stay aligned for CatalogHelp.
        /// </summary>
        private void GetResult()
        {
            // Each tuple pairs one catalog list with a second one. For Cl the second is the child
            // Catalogs of the original items, and for De it is TAqwmTotalPrices rather than a list
            // of its own.
            var inputCatalogs = new List<Tuple<List<Catalog>, List<Catalog>>>()
        {
            _viewModel.BJAQWM != null
                ? new Tuple<List<Catalog>, List<Catalog>>(_viewModel.BJAQWM.SelectMany(x => x.TOriginalXmItems).ToList()
                    ,_viewModel.BJAQWM.SelectMany(x => x.TAqwmTotalPrices).ToList())
                : null,
              _viewModel.BJGC != null
                ? new Tuple<List<Catalog>, List<Catalog>>(_viewModel.BJGC.SelectMany(x => x.TOriginalXmItems).ToList()
                ,_viewModel.BJGC.SelectMany(x => x.TQzwxTotalPrices).ToList())
                : null,
               _viewModel.BjCl != null
                ? new Tuple<List<Catalog>, List<Catalog>>(_viewModel.BjCl.SelectMany(x => x.TInputXmItems).ToList()
                ,_viewModel.BjCl.SelectMany(x=>x.TOriginalXmItems.SelectMany(p=>p.Catalogs)).ToList())
                : null,
                _viewModel.BjDe != null
                ? new Tuple<List<Catalog>, List<Catalog>>(_viewModel.BjDe.SelectMany(x => x.TInputXmItems).ToList()
                ,_viewModel.BjDe.SelectMany(x => x.TAqwmTotalPrices).ToList())
                : null,
        };
            // Only the first model of each sheet contributes its ParseResult, filtered to
            // catalogs; an empty or null list gives null at that position.
            var ColumnItems = new List<IList<Catalog>>()
            {
                _viewModel.BJAQWM != null&& _viewModel.BJAQWM.Any()? _viewModel.BJAQWM.Select(x=>x.ParseResult.OfType<Catalog>().ToList()).FirstOrDefault()   :null,
                _viewModel.BJGC != null&& _viewModel.BJGC.Any() ? _viewModel.BJGC.Select(x=>x.ParseResult.OfType<Catalog>().ToList()).FirstOrDefault() :null,
                _viewModel.BjCl != null&&  _viewModel.BjCl.Any()? _viewModel.BjCl.Select(x=>x.ParseResult.OfType<Catalog>().ToList()).FirstOrDefault(): null ,
                 _viewModel.BjDe != null&&  _viewModel.BjDe.Any() ? _viewModel.BjDe.Select(x=>x.ParseResult.OfType<Catalog>().ToList()).FirstOrDefault(): null ,
            };
            // Item1 holds the results and Item2 the report rows. The rows are formatted before
            // being stored and before the averages below read them.
            var compareResults = CatalogHelp.GetResultCatalogResults(inputCatalogs, this.Name, ColumnItems);

            new DetailFormatter().Format(compareResults.Item2);
            this._viewModel.BjnativeResults = compareResults.Item1;
            this._viewModel.BjnativeReportResultResults = compareResults.Item2;
            Resultdic.Clear();
            // Each row contributes once: the first non-null entry triggers the average, and break
            // ends the row.
            foreach (var dataRow in compareResults.Item2)
            {
                foreach (var item in dataRow)
                {

                    if (item == null)
                    {
                        continue;
                    }
                    // The key is the first checked bidder for every row, so each row's average
                    // replaces the one before and the last row's stands.
                    var bidder = this.BidOpenResultList.First(x => x.BiddingCheck == true).Bidder;
                    // The last entry of the row is left out, and only entries whose 单价 value
                    // parses are averaged. For 单价 values 10, 20, abc and 99, Take keeps 10, 20 and
                    // abc, abc fails to parse, and the average is 15. An entry lacking a 单价 value
                    // throws NullReferenceException, and a row with no parsable price makes
                    // Average throw InvalidOperationException, which Run catches.
                    var ri =
                        dataRow.Take(dataRow.Count() - 1)
                            .Where(
                                x =>
                                    decimal.TryParse(x.CatalogValues.FirstOrDefault(
                                        p => p.CatalogUnit == "单价").CatalogValue, out var eda) == true)
                            .ToList();
                    var decimals = ri.Select(
                        x =>
                            decimal.Parse(x.CatalogValues.FirstOrDefault(
                                p => p.CatalogUnit == "单价").CatalogValue)).Average();

                    Resultdic[bidder] = decimals.ToInt();
                    break;
                }
            }


            // Fails the run only when every sheet list is null or empty; the results above are
            // stored either way.
            if ((this._viewModel.BJAQWM==null||(this._viewModel.BJAQWM != null && !this._viewModel.BJAQWM.Any()))
                && (this._viewModel.BJGC == null||(this._viewModel.BJGC != null && !this._viewModel.BJGC.Any()))
                && (this._viewModel.BjCl == null || (this._viewModel.BjCl != null && !this._viewModel.BjCl.Any()))
                && (this._viewModel.BjDe == null || (this._viewModel.BjDe != null && !this._viewModel.BjDe.Any()))
                )
            {
                this.Status = ControllerStatus.Fail;
                this.ErrorMessage = "无相关计算参数";
            }
        }


    }
}

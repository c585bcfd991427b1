/*
 * Compares one chosen bidder's priced items with those of every other checked bidder, labels each
 * item, and builds a summary row for every bidder. Initialize loads catalogs and bidder wrappers
 * through GetItems, registers a command that runs GetResult, binds the view, and makes any
 * property change on the view model execute ReportCommand. GetResult leads to Compare. Compare
 * rebuilds the catalogs, marks each of the chosen bidder's items by whether a peer has the same
 * path, and then, if a Bidding element with an Unequal low-price type exists, replaces the
 * remaining "连续项" labels by comparing the bidder's price total with a discounted median and a
 * floor. All inputs, thresholds, selections and outputs live on the shared view model.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using QB.Core.DataModels;
using QB.Core.Evaluations;
using QB.Core.Helpers;
using QB.Core.Services;
using QB.Core.ViewModels;
using QB.Core.Views;
using QB.Core.Controllers.Reporting;
using QB.Core;
using QB.Model;

namespace QB.Core.Controllers
{

    /// <summary>
    /// 《异常不平衡》
    /// </summary>
    [ExportMetadata("Key", "CF71E7DE-F503-4923-99C0-88DB6EC0445A")]
    [Export(typeof(IEvaluationController))]
    [Export(typeof(IReportService))]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class CompareBjUnreasonableController : EvaluationControllerBase
    {
        /// <summary>
        /// The instance added to _commands in Initialize is kept here so that Showdown can remove
        /// that same command.
        /// </summary>
        private EvaluationController.EvaluationCommand _comparrClickCommand;

        /// <summary>
        /// 异常不平衡视图模型
        /// </summary>
        public override object ViewModel
        {
            get
            {
                return _compareBjUnreasonableViewModel;
            }
        }

        /// <summary>
        /// 异常不平衡
        /// </summary>
        public override void Initialize(DocumentRoot root)
        {
            base.Initialize(root);
            // The bidders to choose from, the first one chosen.
            GetItems(root);

            // The can-execute delegate returns true, so the command is always enabled, and running
            // it recomputes the results through GetResult.
            _commands.Add(_comparrClickCommand = new EvaluationController.EvaluationCommand(GetResult, () => true));
            // An empty list is in place before the first run so that GetBjUnablesByTbr can call
            // Clear on it.
            _compareBjUnreasonableViewModel.ResultList = new List<BjUnable>();
            _compareBjUnreasonableView.DataContext = _compareBjUnreasonableViewModel;
            // This is hooked last, after DataContext is set; from then on, every change the view
            // model raises, including IsCalculating and ResultList set during a run, re-executes
            // ReportCommand.
            _compareBjUnreasonableViewModel.PropertyChanged += _compareBjUnreasonableViewModel_PropertyChanged;
        }

        private void _compareBjUnreasonableViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // The report is re-run whatever property changed, and the event's property name is not
            // inspected.
            this.ReportCommand.Execute(null);
        }

        /// <summary>
        /// 运行
        /// </summary>
        public override void Run()
        {

        }

        /// <summary>
        /// 关闭
        /// </summary>
        public override void Shutdown()
        {
        }

        /// <summary>
        /// 错误输出
        /// </summary>
        public override IEnumerable<ValidationResult> GetResults()
        {
            // This evaluation reports no validation messages, so the list is always empty.
            return new List<ValidationResult>();
        }

        /// <summary>
        /// 显示
        /// </summary>
        public override object Show()
        {
            return _compareBjUnreasonableView;
        }

        /// <summary>
        /// 获取结果
        /// </summary>
        private void GetResult()
        {
            GetBjUnablesByTbr();//异常不平衡
        }

        /// <summary>
        /// 异常不平衡
        /// </summary>
        private void GetBjUnablesByTbr()
        {
            // Clearing first means that, with no bidder selected, the view is left showing an
            // empty list instead of stale rows.
            _compareBjUnreasonableViewModel.ResultList.Clear();
            if (_compareBjUnreasonableViewModel.SelectedBidder != null)
            {
                _compareBjUnreasonableViewModel.IsCalculating = true;
                // Compare may return null (when Biders is null), and that null replaces
                // ResultList; the out argument writes the summary rows straight into
                // ResultList_BJPC.
                _compareBjUnreasonableViewModel.ResultList = this.Compare(out _compareBjUnreasonableViewModel.ResultList_BJPC);
                _compareBjUnreasonableViewModel.IsCalculating = false;

            }
        }

        /// <summary>
        /// It returns null results and null summary rows when there are no bidder wrappers or no
        /// selection; otherwise it returns one BjUnable per reference item and peer pass, with
        /// BjpcResults set only when a low-price rule and a known arithmetic type apply.
        /// </summary>
        internal List<BjUnable> Compare(out List<Bjpc> BjpcResults)
        {
            if (_compareBjUnreasonableViewModel.Biders == null || _compareBjUnreasonableViewModel.SelectedBidder == null)
            {
                BjpcResults = null;
                return null;
            }

            var results = new List<BjUnable>();

            // Catalogs and the Biders wrappers are rebuilt from _root on every call, and Gettbdocs
            // carries each wrapper's Selected flag over.
            GetItems(_root);//组装catlog

            var bidders = _compareBjUnreasonableViewModel.Biders.Where(i => i.Selected).ToArray();

            // The checked wrapper with the same credential as SelectedBidder is preferred; if the
            // chosen bidder is not checked, SelectedBidder itself is used.
            var tbrp = bidders.FirstOrDefault(p => p.Credential == _compareBjUnreasonableViewModel.SelectedBidder.Credential);
            if (tbrp == null) tbrp = _compareBjUnreasonableViewModel.SelectedBidder;
            FKzjByBH(_compareBjUnreasonableViewModel.Root.TBDocuments.FirstOrDefault(), tbrp.Credential);



            // Only the first catalog is searched; camotbrp is the chosen bidder's entry there, and
            // its BQItems are the reference list.
            var camotbrp = _compareBjUnreasonableViewModel.Catalogs[0].Camots.FirstOrDefault(p => p.Bidder.Credential == tbrp.Credential);

            // Peers are the checked bidders ordered by Credential, so the order in which peers
            // revise labels is stable; the chosen bidder is skipped in the loop.
            var bidderCamotLst = _compareBjUnreasonableViewModel.Catalogs[0].Camots.Where(i => i.Bidder.Selected).OrderBy(i => i.Bidder.Credential).ToArray();

            //找出无可比性
            var items = camotbrp.BQItems;
            foreach (var camot in bidderCamotLst)
            {
                if (camot.Bidder.Credential == tbrp.Credential) continue;
                var mapItems = camot.BQItems;

                foreach (var item in items)
                {
                    // A reference path with no result yet, or whose result still reads "连续项", gets
                    // a new result from this peer. Otherwise, a peer lacking the path changes the
                    // existing label to "但非连续项". For example, if path P is present in peer A and
                    // absent in peer B, A creates "非连续项" and B then turns it into "但非连续项".
                    var target = results.FirstOrDefault(i => i.Path == item.Element.Path);
                    if (target == null || target.Value == "连续项")
                    {

                        BjUnable result = new BjUnable();
                        result.Num = item.SN;
                        result.Code = item.Element.Code;
                        result.Name = item.Element.Name;
                        result.Unit = item.Element.Unit;
                        result.Path = item.Element.Path;
                        // Quantity carries the item's TotalMedian only when the element uses
                        // Constants.PriceFormat; for any other format it stays null.
                        result.Quantity = item.Element.Format == Constants.PriceFormat ? Convert.ToDecimal(item.TotalMedian) : (decimal?)null;
                        result.Value = mapItems.Exists(p => p.Element.Path == item.Element.Path) ? "非连续项" : "连续项";
                        result.IsZero = false;
                        results.Add(result);
                    }
                    else
                    {
                        if (mapItems.Exists(p => p.Element.Path == item.Element.Path) == false)
                            target.Value = "但非连续项";
                    }
                }
            }

            var elements = _compareBjUnreasonableViewModel.Catalogs.SelectMany(catalog => catalog.Elements);
            // The first Bidding element across all catalogs whose option has an Unequal
            // LowPriceType supplies the rule. Without one, results keep their path-based labels
            // and BjpcResults is null.
            var releElements = elements.OfType<Model.Bidding>().Where(i => i.Option.LowPriceType == BiddingOption.LowerPriceType.Unequal);
            var emnt = releElements.FirstOrDefault();
            if (emnt != null)
            {
                var qiCount = _compareBjUnreasonableViewModel.RiskWarningPropotion;
                // The median is taken over the chosen bidder's own items that have a non-empty
                // path.
                var valuedItems = items.Where(i => i.Element.Path != "");

                // Each value is reduced by RiskWarningPropotion percent; with 10, every value is
                // multiplied by 0.9.
                var qiyaja = valuedItems.Select(i => i.Value * (decimal)(1 - qiCount * 0.01)).ToList();
                qiyaja.Sort();

                // For an even count this takes the upper middle. For example, 90, 180, 270, 360
                // gives index 4/2 = 2, so the middle is 270.
                var middle = qiyaja[qiyaja.Count / 2];

                // ccgzj is the chosen bidder's total price, which is compared below with middle
                // and with the floor realQX.
                var ccgzj = camotbrp.Bidder.Prices.Prices.Sum(item => item.Value);

                var lowriskText = _compareBjUnreasonableViewModel.LowRiskMargin;

                // realQX is the floor that ccgzj must exceed; below it, the label names
                // LowPricePoint and the low-price mode.
                var realQX = Normal.CalcFloating(emnt.Rate, (decimal)qiCount, emnt.Option.LowPricePoint, emnt.Option.LowPriceMode, emnt.Option.LowPriceType);

                // Only the two known arithmetic types assign labels; any other value leaves the
                // labels as they are and sets BjpcResults to null.
                switch (_compareBjUnreasonableViewModel.LowPriceArithmetic)
                {
                    case LowPriceArithmeticType.One:
                        {
                            var jjbcText = _compareBjUnreasonableViewModel.JJBC;
                            // jbc is the relative deviation from the median. For example, ccgzj
                            // 243 against middle 270 gives -0.1.
                            var jbc = (ccgzj - middle) / middle;
                            var ecComplexityText = _compareBjUnreasonableViewModel.ECComplexity;
                            decimal comple = ecComplexityText == "是" ? AppSettingHelper.GetSingleComplexity() : 0;

                            var bcpcCoefVal = _compareBjUnreasonableViewModel.BcpcCoefs.First(p => p.Name == _compareBjUnreasonableViewModel.BcpcCoef);
                            var bcpcStandVal = Convert.ToDecimal(_compareBjUnreasonableViewModel.BcpcStandVal);
                            var yqCount = _compareBjUnreasonableViewModel.UnbnalRate;
                            // Each branch below overwrites only results still reading "连续项";
                            // labels set by the peer loop are kept. A total at or above the median
                            // gives "正偏离".
                            if (ccgzj < middle)
                            {
                                if (ccgzj > realQX)
                                {
                                    // The total must lie above -UnbnalRate percent. With
                                    // UnbnalRate 15 the bound is -0.15, so jbc -0.1 passes.
                                    if (jbc > -yqCount / 100)
                                    {
                                        // The deviation is then tested against the negative
                                        // LowRiskMargin percent; when it does not fall below that
                                        // margin, the plain "经认定" label is used.
                                        if (jbc < -lowriskText / 100)
                                        {
                                            // The ratio to the median is compared with (100 -
                                            // BcpcStandVal)% less the complexity allowance. For
                                            // example, BcpcStandVal 5 with no complexity gives
                                            // 0.95, and 243/270 = 0.9 falls below it.
                                            if (ccgzj / middle < (100 - bcpcStandVal) * 0.01m - comple)
                                            {
                                                foreach (var result in results) result.Value = result.Value == "连续项" ? "经认定，大于释疑文件停工期间费用下限值<" + (100 - bcpcStandVal) + "%" : result.Value;
                                            }
                                            else
                                            {
                                                foreach (var result in results) result.Value = result.Value == "连续项" ? "经认定，大于释疑文件停工期间费用下限值>=" + (100 - bcpcStandVal) + "%" : result.Value;
                                            }
                                        }
                                        else
                                        {
                                            foreach (var result in results) result.Value = result.Value == "连续项" ? "经认定" : result.Value;
                                        }
                                    }
                                    else
                                    {
                                        // When the deviation is at or below -UnbnalRate percent,
                                        // the label depends on whether JJBC reads "有".
                                        foreach (var result in results) result.Value = result.Value == "连续项" ? (jjbcText == "有" ? "经认定" : "经认定，当存在较低风险时") : result.Value;
                                    }
                                }
                                else
                                {
                                    foreach (var result in results) result.Value = result.Value == "连续项" ? "报价低于" + emnt.Option.LowPricePoint + "%评标基准价" + (emnt.Option.LowPriceMode == LowMark.Aggregate ? "(第一最低价)" : "(第二最低价)") + "-可违约" : result.Value;
                                }
                            }
                            else
                            {
                                foreach (var result in results) result.Value = result.Value == "连续项" ? "正偏离" : result.Value;
                            }

                            // The summary rows are computed from the same LowRiskMargin text in
                            // both arithmetic types.
                            BjpcResults = GetBjpcs(lowriskText);
                        }
                        break;
                    case LowPriceArithmeticType.Two:
                        {

                            // This type follows the same chain as type One, with two differences:
                            // the lower deviation bound and the labels used at its ends.
                            var jbc = (ccgzj - middle) / middle;
                            var ecComplexityText = _compareBjUnreasonableViewModel.ECComplexity;
                            decimal comple = ecComplexityText == "是" ? AppSettingHelper.GetSingleComplexity() : 0;
                            var ecAdjPriceText = _compareBjUnreasonableViewModel.ECAdjPrice;

                            var bcpcCoefVal = _compareBjUnreasonableViewModel.BcpcCoefs.First(p => p.Name == _compareBjUnreasonableViewModel.BcpcCoef).Value;
                            var bcpcStandVal = Convert.ToDecimal(_compareBjUnreasonableViewModel.BcpcStandVal);
                            var yqCount = _compareBjUnreasonableViewModel.UnbnalRate;

                            if (ccgzj < middle)
                            {
                                if (ccgzj > realQX)
                                {
                                    // With ECAdjPrice "是" the bound is a fixed -15%; with "否" it
                                    // is -UnbnalRate percent. Any other value fails both tests and
                                    // gives "经认定异常不平衡".
                                    if ((ecAdjPriceText == "是" && jbc > -15m / 100) || (ecAdjPriceText == "否" && jbc > (yqCount / 100 * -1)))
                                    {
                                        if (jbc < (lowriskText / 100 * -1))
                                        {
                                            if (ccgzj / middle < (100 - bcpcStandVal) * 0.01m - comple)
                                            {
                                                foreach (var result in results) result.Value = result.Value == "连续项" ? "经认定，大于释疑文件停工期间费用下限值<" + (100 - bcpcStandVal) + "%" : result.Value;
                                            }
                                            else
                                            {
                                                foreach (var result in results) result.Value = result.Value == "连续项" ? "经认定，大于释疑文件停工期间费用下限值>=" + (100 - bcpcStandVal) + "%" : result.Value;
                                            }
                                        }
                                        else
                                        {
                                            foreach (var result in results) result.Value = result.Value == "连续项" ? "经认定，未达到低风险边际值" : result.Value;
                                        }
                                    }
                                    else
                                    {
                                        foreach (var result in results) result.Value = result.Value == "连续项" ? "经认定异常不平衡" : result.Value;
                                    }
                                }
                                else
                                {
                                    foreach (var result in results) result.Value = result.Value == "连续项" ? "投标价低于" + emnt.Option.LowPricePoint + "%评标基准价" + (emnt.Option.LowPriceMode == LowMark.Aggregate ? "(第一最低价)" : "(第二最低价)") + "-可违约" : result.Value;
                                }
                            }
                            else
                            {
                                foreach (var result in results) result.Value = result.Value == "连续项" ? "正偏离" : result.Value;
                            }

                            BjpcResults = GetBjpcs(lowriskText);
                        }
                        break;
                    default:
                        BjpcResults = null;
                        break;
                }
            }
            else
            {
                BjpcResults = null;
            }

            // These results are returned even when no rule element exists, in which case they
            // carry only the path-based labels.
            return results;
        }


        private void GetItems(DocumentRoot documentRoot)
        {
            // The factory maps each model bidder to the wrapper already in Biders for that bidder,
            // or to a new wrapper if there is none; the lookup reads Biders as it stands when the
            // factory calls it.
            var catalogFactories = new ICatalogFactory[] { new BjCatalogFactory(documentRoot, b => (_compareBjUnreasonableViewModel.Biders ?? new BidderDataModel[0]).FirstOrDefault(m => m.Bidder == b) ?? new BidderDataModel(b)) };
            if (catalogFactories == null)
                return;

            // Catalogs are materialised here, before Gettbdocs replaces the Biders array below.
            var catalogs = catalogFactories.SelectMany(factory => factory.Create()).ToArray();

            _compareBjUnreasonableViewModel.Catalogs = catalogs;
            _compareBjUnreasonableViewModel.Root = documentRoot;

            Gettbdocs(documentRoot);
            GetZbDic(documentRoot.TBDocuments.FirstOrDefault());
        }

        private void Gettbdocs(DocumentRoot zbdoc)
        {
            if (zbdoc == null || zbdoc.Bidders == null)
                return;
            // Wrappers are rebuilt on every call; a bidder selected before stays selected.
            var earlier = _compareBjUnreasonableViewModel.Biders ?? new BidderDataModel[0];
            // Wrappers are ordered by Credential, and a wrapper is selected when an earlier
            // wrapper for the same Bidder object was selected.
            _compareBjUnreasonableViewModel.Biders = zbdoc.Bidders.OrderBy(b => b.Credential).ToArray().Select(p => new BidderDataModel(p) { Selected = earlier.Any(e => e.Selected && e.Bidder == p) }).ToArray();

            //默认取第一家
            var bidder = _compareBjUnreasonableViewModel.Biders.FirstOrDefault();
            // If no wrapper is selected, the one with the lowest credential is chosen, so whenever
            // bidders exist at least one is selected.
            if (bidder != null && !_compareBjUnreasonableViewModel.Biders.Any(b => b.Selected))
                bidder.Selected = true;

            _compareBjUnreasonableViewModel.BiddersSelectedChanged();
        }

        /// <summary>
        /// 获取释义
        /// </summary>
        /// <param name="zbdoc"></param>
        private void GetZbDic(Document zbdoc)
        {           
            if (zbdoc == null)
                return;
            // The lookup uses the first TB document's evaluation dictionary, keyed by "释义文件表".
            _compareBjUnreasonableViewModel.ZbQdSF = zbdoc.EvaluationInformationDictionary["释义文件表"];
        }

        /// <summary>
        /// 判断使用工程
        /// </summary>
        /// <param name="tdoc"></param>
        /// <param name="tbr"></param>
        private void FKzjByBH(Document tdoc, string tbr)
        {
            // Both values come from the document's BasicInformation and are stored on the view
            // model for the view.
            _compareBjUnreasonableViewModel.FGczbr = tdoc.BasicInformation["FGczbr"];
            _compareBjUnreasonableViewModel.FKzjByBH = tdoc.BasicInformation["FKzjByBH"];
        }

        /// <summary>
        /// 获取报价偏差结果
        /// </summary>
        private List<Bjpc> GetBjpcs(string LowRiskMarginText)
        {
            List<Bjpc> results = new List<Bjpc>();
            var bidders = _compareBjUnreasonableViewModel.Biders;
            // The lookup matches FGczbr either as a credential or as a trimmed bidder name; First
            // requires at least one match.
            var gczbrp = this._compareBjUnreasonableViewModel.Biders.Where(p => p.Credential == _root.TBDocuments[0].BasicInformation["FGczbr"])
                .Union(this._compareBjUnreasonableViewModel.Biders.Where(p => p.Name.Trim() == _root.TBDocuments[0].BasicInformation["FGczbr"]))
                .First();
            decimal? decValue;

            // An empty margin makes decValue null, and through lifted arithmetic every row's F
            // then becomes null.
            if (string.IsNullOrEmpty(LowRiskMarginText))
            {
                decValue = null;
            }
            else
            {
                decValue = Convert.ToDecimal(LowRiskMarginText);
            }


            // One row is built for every wrapper in Biders, checked or not.
            foreach (var bidder in bidders)
            {
                Bjpc result = new Bjpc();
                // Num is the 1-based position in Biders, which is ordered by credential.
                result.Num = bidders.ToList().IndexOf(bidder) + 1;
                result.Name = bidder.Name;
                result.A = bidder.Prices.Prices.Sum(item => item.Value);
                // X is the sum of every other bidder's price total. For totals 100, 200 and 300,
                // the first bidder has A = 100 and X = 500, so AX = 0.2.
                result.X = bidders.Sum(p => p.Prices.Prices.Sum(item => item.Value)) - bidder.Prices.Prices.Sum(item => item.Value);
                result.B = bidder.Prices.Prices.Count;
                // Y counts every other bidder's price entries. For counts 10, 10 and 20, the first
                // bidder has B = 10 and Y = 30, so BY ≈ 0.333.
                result.Y = bidders.Sum(item => item.Prices.Prices.Count) - bidder.Prices.Prices.Count;
                result.AX = result.A / result.X;
                result.BY = (decimal)result.B / result.Y;
                // F = (1 - B/A) × (100 - margin). For example, B = 10, A = 100 and margin 5 give
                // 0.9 × 95 = 85.5.
                result.F = (1 - (decimal)result.B / result.A) * (100 - decValue);
                results.Add(result);
            }

            return results;
        }

        void Showdown()
        {
            // This removes the command registered in Initialize from _commands.
            _commands.Remove(_comparrClickCommand);
        }
    }
}

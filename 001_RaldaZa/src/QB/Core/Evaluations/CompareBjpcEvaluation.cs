/*
 * Computes price-deviation figures and reports them for every checked bidder whose totals are
 * fully summarized. Compare reads each bidder's bid and control prices from the JSS host and
 * derives risk and percentage-error strings. CalcRelativeError then adds each bid's deviation from
 * the mean bid, and Run stores the list on the view model and adds one report. Run has no
 * try/catch, so a parse failure in Compare reaches the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

using QB.Core.Common;
using QB.Core.Controllers;
using QB.Core.DataModels;
using QB.Core.Dto;
using QB.Core.Services;
using QB.Core.ViewModels;
using QB.Infrastructure.Interfaces;
using QB.Model;

namespace QB.Core.Evaluations
{
    /// <summary>
    /// 北京评标方法
    /// </summary>
    [Serializable]
    [ComVisible(false)]
    public class CompareBjpcEvaluation : EvaluationControllerBase, IEvaluationController
    {
        private GetJssHelper getJssHelper;
        protected CompareBjpcViewModel _viewModel;
        private readonly QbReportOptions qbOptions = new QbReportOptions(
                   3,
                   2,
                   0,
                   "商务标",
                   false,
                   0,
                   true,
                   "电子评标报告");

        public CompareBjpcEvaluation()
            : base("标价偏差")
        {
        }

        /// <summary>
        /// The run without a window is the run itself (its rows are the view model's).
        /// </summary>
        public override void RunOnly()
        {
            this.Run();
        }

        public override object ViewModel
        {
            get { return _viewModel; }
        }

        public override void Run()
        {
            // Compare returns null when nothing is checked; CalcRelativeError ignores null, so the
            // view model and report then receive null.
            var result = Compare();

            CalcRelativeError(result);

             _viewModel = new CompareBjpcViewModel
             {
                 Bjpcs = result
             };
            var f = new ReportBjpc(this.qbOptions, result);
            this.ReportList.Add(f);
            LogHelper.Debug("Run", "BjpcList");
        }

        /// <summary>
        /// _bkjzf defaults to 0, as Run calls it, which sends RiskToPD to its fixed branch.
        /// </summary>
        protected List<Bjpc> Compare(decimal _bkjzf = 0)
        {
            var result = new List<Bjpc>();
            if (this.BidOpenResultList == null ||
                this.BidOpenResultList.Where(x => x.BiddingCheck == true).Count() == 0)
            {
                return null;
            }
            // The query is deferred, and a bidder with several checked results appears once per
            // result.
            var bidders = from x in this.BidOpenResultList
                          select x.Bidder;
            bidders = from birder in bidders
                      where (from x in this.BidOpenResultList
                             where x.Bidder == birder && x.BiddingCheck == true
                             select x).Count() > 0
                      select birder;

            var json = new JzwContext(this.QbConfigProperties.JssHost);
            foreach (var item in bidders)
            {
                // A new helper per bidder shares the one JzwContext. jssJE[0] is read only when
                // _bkjzf is nonzero, because && stops early.
                var geths = new GetJssHelper(json);
                var doc = item.Document;
                var jssJEinfo = geths.GetJssJEFormDoc(doc);
                var jssJE = jssJEinfo.Item2;
                    var i = item;
                    string msg;
                    var price = item.Document.GetTotalPrice(out msg);
                    if (!this.BidOpenResultList.Any(x => x.Bidder == i && x.BiddingCheck == true))
                    {
                        continue;
                    }
                    // Only bidders whose total reports every file summarized get a row; others are
                    // silently left out.
                    if (msg != "所有文件均已汇总")
                    {
                        continue;
                    }
                    // decimal.Parse throws FormatException on a non-numeric JSS value, ending the
                    // whole run.
                    var control = decimal.Parse(geths.GetBidderPriceByBidderPartInfo(item, "招标限价", "E"));
                    var controlMiddle = decimal.Parse(geths.GetBidderPriceByBidderPartInfo(item, "招标中位价", "E"));
                    // ControlRisk is control minus price to two places: control 1000 and price 950
                    // give 50.00. ERR2 is (950 − 1000) / 1000 × 100 = −5 before ToDecimal and the
                    // % sign, and a zero control gives 0%. For RiskToPD, _bkjzf 100 and jssJE[0]
                    // 97 give (100 − 97) × 100 / 100 = 3, so it shows 97.
                    var b = new Bjpc
                    {
                        Bidder = item,
                        Pc = decimal.Parse(geths.GetBidderPriceByBidderPartInfo(item, "投标报价", "E")),
                        MiddlePrice = geths.GetBidderPriceByBidderPartInfo(item, "投标中位价", "E"),
                        Mean = geths.GetBidderPriceByBidderPartInfo(item, "投标平均价", "E"),
                        StandardDeviation =
                            geths.GetBidderPriceByBidderPartInfo(
                                item, "投标方差", "E"),
                        Noe =
                            geths.GetBidderPriceByBidderPartInfo(item, "投标标准差", "E"),
                        Mid =geths.GetBidderPriceByBidderPartInfo(item, "招标中位价", "E"),
                        Max = geths.GetBidderPriceByBidderPartInfo(item, "招标限价", "E"),
                        ControlRisk = (control - price).ToString("f2"),
                        MidRisk = ( controlMiddle - price).ToString("f2"),
                        ERR2 = (control == 0 ? 0 : (((price - control) / (control)) * 100).ToDecimal(4, 0)).ToString() + "%",
                        ERR3 = (controlMiddle == 0 ? 0 : (((price - controlMiddle) / (controlMiddle)) * 100).ToDecimal(4, 0)).ToString() + "%",
                        RiskToPD =
                            _bkjzf != 0 && ((_bkjzf - jssJE[0]) * 100 / _bkjzf).ToDecimal(2, 0) == 3
                                ? jssJE[0].ToString("f0")
                                : 100m.ToDecimal(2, 0).ToString("f0"),
                    };
                    result.Add(b);


            }

            return result;
        }

        /// <summary>
        /// 相对误差: each bid's deviation from the mean of the listed bids, in percent to two places
        /// (Ptage, and PtageStr with a % sign); nothing when there is no list or the mean is 0.
        /// </summary>
        protected void CalcRelativeError(List<Bjpc> bjpcs)
        {
            if (bjpcs == null || bjpcs.Count == 0)
            {
                return;
            }
            decimal mean = bjpcs.Average(x => x.Pc);
            if (mean == 0)
            {
                return;
            }
            foreach (Bjpc bjpc in bjpcs)
            {
                // Pc values 90 and 110 give mean 100, so Ptage is −10 and 10 and PtageStr reads
                // -10.00% and 10.00%. The zero-mean check above keeps this from dividing by zero.
                bjpc.Ptage = ((bjpc.Pc - mean) / mean * 100).ToDecimal(2, 0);
                bjpc.PtageStr = bjpc.Ptage.ToString("f2") + "%";
            }
        }
    }
}

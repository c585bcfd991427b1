/*
 * Runs the bill item comparison per bidder. It pairs Root.Bidders with Root.ZBDocuments by index
 * and takes the first TBDocuments entry as the tender. Compare indexes the bid's items by KeyOf,
 * checks the tender's items against that index, then reports the bid items that no tender key
 * matched. GetResults turns the stored bidder results into ValidationResults.
 */
namespace QB.Core.Evaluations
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.InteropServices;
    using QB.Core.Controllers;
    using QB.Core.DataModels;
    using QB.Core.Services;
    using QB.Model;

    /// <summary>
    /// 清单评审: compares each bid's bill items with the tender's. Items are matched by their section
    /// path and code; a tender item the bid lacks, a bid item the tender lacks, another quantity and
    /// another unit price are each recorded as one CompareResult of the bidder (Value1 the tender's
    /// item, Value2 the bid's, ResultTypeName a QdItemCompareResultTypes name).
    /// </summary>
    [ComVisible(false)]
    public class CompareQdEvaluation : EvaluationControllerBase
    {
        public CompareQdEvaluation()
            : base("清单评审")
        {
        }

        public override void Run()
        {
            this.RunOnly();
        }

        public override void RunOnly()
        {
            this.EvaluationResult.Clear();
            Document tender = this.Root.TBDocuments.FirstOrDefault();
            List<XmItem> tenderItems = GetXmItems(tender);
            for (int i = 0; i < this.Root.Bidders.Count && i < this.Root.ZBDocuments.Count; i++)
            {
                BidderResult bidderResult = new BidderResult(this.Root.Bidders[i], this.EvaluationResult);
                // The bid document is kept on the result along with its findings.
                bidderResult.FirstMatchDoc = this.Root.ZBDocuments[i];
                Compare(bidderResult, tenderItems, GetXmItems(this.Root.ZBDocuments[i]));
                this.JudgeResult(bidderResult);
                this.EvaluationResult.AddResult(bidderResult);
            }
        }

        public override IEnumerable<ValidationResult> GetResults()
        {
            // ToList builds a new list, so a later run's Clear does not empty the list returned
            // here.
            return this.EvaluationResult.Results.Select(r => new ValidationResult(this.Name, r.Bidder, r.IsValid, r.Errors)).ToList();
        }

        private static void Compare(BidderResult bidderResult, List<XmItem> tenderItems, List<XmItem> bidItems)
        {
            Dictionary<string, XmItem> bids = new Dictionary<string, XmItem>();
            foreach (XmItem item in bidItems)
            {
                // With duplicate keys, the last bid item wins the index.
                bids[KeyOf(item)] = item;
            }
            HashSet<string> matched = new HashSet<string>();
            foreach (XmItem item in tenderItems)
            {
                // Tender items that share a key are each compared with the same bid item.
                string key = KeyOf(item);
                XmItem bid;
                // A missing item gives one finding and skips the quantity and price checks.
                if (!bids.TryGetValue(key, out bid))
                {
                    Add(bidderResult, item, null, QdItemCompareResultTypes.MissedElementInSecondObject, "投标文件缺少清单项目：" + Describe(item));
                    continue;
                }
                matched.Add(key);
                // The two checks are independent: quantity 10 against 12 and price 5 against 5.5
                // give two findings for one item.
                if (item.SL != bid.SL)
                {
                    Add(bidderResult, item, bid, QdItemCompareResultTypes.ValueMismatch, string.Format("工程量不一致：{0}，招标{1}，投标{2}", Describe(item), item.SL, bid.SL));
                }
                if (item.DJ != bid.DJ)
                {
                    Add(bidderResult, item, bid, QdItemCompareResultTypes.PriceMismatch, string.Format("综合单价不一致：{0}，招标{1}，投标{2}", Describe(item), item.DJ, bid.DJ));
                }
            }
            // Every bid item whose key was matched is left out here, including a duplicate that
            // lost the index to another item with the same key.
            foreach (XmItem bid in bidItems.Where(b => !matched.Contains(KeyOf(b))))
            {
                Add(bidderResult, null, bid, QdItemCompareResultTypes.MissedElementInFirstObject, "投标文件多出清单项目：" + Describe(bid));
            }
        }

        private static void Add(BidderResult bidderResult, XmItem tenderItem, XmItem bidItem, QdItemCompareResultTypes type, string message)
        {
            bidderResult.AddResult(new CompareResult(bidderResult)
            {
                Value1 = tenderItem,
                Value2 = bidItem,
                IsValid = false,
                Message = message,
                ResultTypeName = type.ToString()
            });
        }

        /// <summary>
        /// Code and name joined by a space, used in every message.
        /// </summary>
        private static string Describe(XmItem item)
        {
            return item.BH + " " + item.MC;
        }
    }
}

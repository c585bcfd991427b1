/*
 * Flags main bill items whose bid unit price strays too far from the tender's. The tender's main
 * items with a nonzero price are looked up in each bid by KeyOf. Their percentage deviation is
 * then tested against the Options limits. Bidders and bid documents pair by index.
 */
namespace QB.Core.Evaluations
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.InteropServices;
    using QB.Core.Controllers;
    using QB.Core.DataModels;
    using QB.Model;

    /// <summary>
    /// 主要项目评审: the tender's main items (ZYXM) whose unit price in a bid lies more than FBPL percent
    /// below or FBPH percent above the tender's (MajorItemOptions) are listed.
    /// </summary>
    [ComVisible(false)]
    public class MajorItemEvaluation : EvaluationControllerBase
    {
        private MajorItemOptions _options;

        public MajorItemEvaluation()
            : base("主要项目评审")
        {
        }

        /// <summary>
        /// The limits; MajorItemOptions.Default until set.
        /// </summary>
        public MajorItemOptions Options
        {
            // The default is stored on first read, so later reads return the same object.
            get { return _options ?? (_options = MajorItemOptions.Default); }
            set { _options = value; }
        }

        public override void Run()
        {
            this.RunOnly();
        }

        public override void RunOnly()
        {
            this.EvaluationResult.Clear();
            // Zero tender prices are dropped because the deviation divides by them.
            List<XmItem> majorItems = GetXmItems(this.Root.TBDocuments.FirstOrDefault()).Where(i => i.ZYXM && i.DJ != 0).ToList();
            for (int i = 0; i < this.Root.Bidders.Count && i < this.Root.ZBDocuments.Count; i++)
            {
                BidderResult bidderResult = new BidderResult(this.Root.Bidders[i], this.EvaluationResult);
                // With duplicate keys, the first bid item is used.
                Dictionary<string, XmItem> bids = GetXmItems(this.Root.ZBDocuments[i]).GroupBy(KeyOf).ToDictionary(g => g.Key, g => g.First());
                foreach (XmItem item in majorItems)
                {
                    XmItem bid;
                    if (!bids.TryGetValue(KeyOf(item), out bid))
                    {
                        // An item the bid lacks is skipped here, not reported.
                        continue;
                    }
                    // Tender 100 and bid 85 give (85 − 100) / 100 × 100 = −15, outside an FBPL of
                    // 10; bid 108 gives 8, inside an FBPH of 10.
                    decimal deviation = (bid.DJ - item.DJ) / item.DJ * 100m;
                    // Both limits are exclusive: a deviation of exactly −FBPL or FBPH is not
                    // flagged.
                    if (deviation < -this.Options.FBPL || deviation > this.Options.FBPH)
                    {
                        bidderResult.AddResult(new CompareResult(bidderResult)
                        {
                            Value1 = item,
                            Value2 = bid,
                            IsValid = false,
                            Message = string.Format("主要项目单价偏差超出范围：{0} {1}，招标{2}，投标{3}，偏差{4:0.##}%", item.BH, item.MC, item.DJ, bid.DJ, deviation)
                        });
                    }
                }
                this.JudgeResult(bidderResult);
                this.EvaluationResult.AddResult(bidderResult);
            }
        }
    }
}

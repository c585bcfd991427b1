namespace QB.Core.Evaluations
{
    using System;
    using System.Linq;
    using System.Runtime.InteropServices;
    using QB.Core.Controllers;
    using QB.Core.DataModels;
    using QB.Model;

    /// <summary>
    /// 报价一致性: in each bid, a bill item whose total (HJ) is not its quantity times its unit price
    /// (rounded to two places, as BjUniformity sums them) is listed; Value2 is the bid's item.
    /// </summary>
    [ComVisible(false)]
    public class CompareBjUtyEvaluation : EvaluationControllerBase
    {
        public CompareBjUtyEvaluation()
            : base("报价一致性")
        {
        }

        public override void Run()
        {
            this.RunOnly();
        }

        public override void RunOnly()
        {
            this.EvaluationResult.Clear();
            for (int i = 0; i < this.Root.Bidders.Count && i < this.Root.ZBDocuments.Count; i++)
            {
                BidderResult bidderResult = new BidderResult(this.Root.Bidders[i], this.EvaluationResult);
                foreach (XmItem item in GetXmItems(this.Root.ZBDocuments[i]))
                {
                    decimal total = Math.Round(item.SL * item.DJ, 2, MidpointRounding.AwayFromZero);
                    if (total != item.HJ)
                    {
                        bidderResult.AddResult(new CompareResult(bidderResult)
                        {
                            Value2 = item,
                            IsValid = false,
                            Message = string.Format("清单金额与单价×工程量不等：{0} {1}，{2}×{3}={4}，合价{5}", item.BH, item.MC, item.SL, item.DJ, total, item.HJ)
                        });
                    }
                }
                this.JudgeResult(bidderResult);
                this.EvaluationResult.AddResult(bidderResult);
            }
        }
    }
}

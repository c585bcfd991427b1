using QB.Model;

namespace QB.Core.Controllers.Reporting
{
    /// <summary>
    /// 审核报告表: a bidder's report steps. The first step finds whether the bidder's file is
    /// rechecked (复核, FH): a bid that failed the opening check or is not valid.
    /// </summary>
    public class SHBGBController
    {
        private readonly Bidder _bidder;

        public SHBGBController(Bidder bidder)
        {
            _bidder = bidder;
        }

        public bool FH { get; private set; }

        public void FirstEvalStep()
        {
            FH = _bidder != null && (!_bidder.IsValid || !_bidder.BiddingCheck);
        }
    }
}

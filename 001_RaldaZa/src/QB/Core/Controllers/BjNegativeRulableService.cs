using QB.Model;

namespace QB.Core.Controllers
{
    /// <summary>
    /// 负偏差's rule for an alternate (备选) cell: which of the bidder's figures is its price.
    /// </summary>
    public class BjNegativeRulableService
    {
        private readonly object _owner;
        private readonly Document _document;

        public BjNegativeRulableService(object owner, Document document)
        {
            _owner = owner;
            _document = document;
        }

        /// <summary>
        /// −1 keeps the value as read (no alternate amount), 0 takes the amount, 1 the amount in 千元
        /// (when the location names 千元).
        /// </summary>
        public int GetAlternateQdqd(decimal price, decimal bqJe, string location)
        {
            if (bqJe == 0)
                return -1;
            return location != null && location.Contains("千元") ? 1 : 0;
        }
    }
}

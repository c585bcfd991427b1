using System.Collections.Generic;
using QB.Core.DataModels;

namespace QB.Core.Controllers
{
    /// <summary>
    /// Compares the bidders' results of one view data entry into one row: the helper makes the
    /// row and a column per result. An entry whose results changed since its hash code was taken
    /// gets an error message.
    /// </summary>
    public class CompareUtility<TResult, TColumn>
    {
        private readonly ICompareDataModelHelper<TResult, TColumn> _helper;

        public CompareUtility(ICompareDataModelHelper<TResult, TColumn> helper)
        {
            _helper = helper;
        }

        public TResult Compare(List<BidderResult> results, int hashCode)
        {
            TResult row = _helper.CreateResult(results);
            foreach (BidderResult bidderResult in results)
            {
                foreach (CompareResult result in bidderResult.Results)
                {
                    _helper.AddColumn(row, _helper.CreateColumn(bidderResult, result));
                }
            }
            _helper.Complete(row);
            if (GetResultsHashCode(results) != hashCode)
            {
                _helper.AddError(row, "比较数据已变化，请重新比较");
            }
            return row;
        }

        /// <summary>
        /// The hash code of the bidders and the number of their results.
        /// </summary>
        public static int GetResultsHashCode(IEnumerable<BidderResult> results)
        {
            int hash = 17;
            foreach (BidderResult result in results)
            {
                hash = hash * 31 + (result.Bidder == null ? 0 : result.Bidder.GetHashCode());
                hash = hash * 31 + result.Results.Count;
            }
            return hash;
        }
    }

    /// <summary>
    /// Makes a comparison's row and columns.
    /// </summary>
    public interface ICompareDataModelHelper<TResult, TColumn>
    {
        TResult CreateResult(List<BidderResult> results);

        TColumn CreateColumn(BidderResult bidderResult, CompareResult result);

        void AddColumn(TResult row, TColumn column);

        void Complete(TResult row);

        void AddError(TResult row, string message);
    }
}

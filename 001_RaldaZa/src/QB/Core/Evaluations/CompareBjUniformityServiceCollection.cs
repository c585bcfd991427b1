using System.Collections.Generic;
using System.Linq;
using QB.Core.DataModels;
using QB.Model;

namespace QB.Core.Evaluations
{
    /// <summary>
    /// The view data of the 不均匀系数 comparison: one entry per bidder whose result lists items;
    /// each bid's results sit in its 合价 cells.
    /// </summary>
    public class CompareBjUniformityServiceCollection
    {
        private readonly EvaluationResult _evaluationResult;
        private readonly Document _document;

        public CompareBjUniformityServiceCollection(EvaluationResult evaluationResult, Document document)
        {
            _evaluationResult = evaluationResult;
            _document = document;
        }

        public IEnumerable<CompareBjUniformityService> BuildViewData()
        {
            if (_evaluationResult == null)
            {
                yield break;
            }
            foreach (BidderResult result in _evaluationResult.Results.Where(r => r.Results.Count > 0).ToList())
            {
                if (result.Cell == null)
                {
                    result.Cell = new ResultCell { Location = "合价" };
                }
                yield return new CompareBjUniformityService(result, _document);
            }
        }
    }

    /// <summary>
    /// One entry of the view data: a bidder's result, which is also its datum.
    /// </summary>
    public class CompareBjUniformityService
    {
        private readonly BidderResult _result;

        public CompareBjUniformityService(BidderResult result, Document document)
        {
            _result = result;
            Document = document;
            DatumDataModel = new DatumDataModel { Items = new List<BidderResult> { result } };
        }

        /// <summary>
        /// The tender's document.
        /// </summary>
        public Document Document { get; private set; }

        public DatumDataModel DatumDataModel { get; private set; }

        public List<BidderResult> GetAllResult()
        {
            return new List<BidderResult> { _result };
        }
    }
}

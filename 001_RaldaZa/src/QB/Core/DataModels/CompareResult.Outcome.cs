/*
 * A general outcome of one comparison, tied to the bidder result it belongs to. The two compared
 * values are untyped objects, so callers decide what they hold. For example,
 * CatalogCompareResultDataModel puts a Document in Value1 and a Bidder in Value2.
 */
using QB.Core.Base;
using QB.Core.DataModels.Reporting;
using System;

namespace QB.Core.DataModels
{
    [Serializable]
    public partial class CompareResult : DataModelBase
    {
        /// <summary>
        /// This is readonly and set only through the BidderResult constructor. The parameterless
        /// constructor leaves it null.
        /// </summary>
        private readonly BidderResult result;
        bool isValid;
        object value1;
        object value2;
        IReportData data;
        string message;
        string resultTypeName;

        public CompareResult()
        {

        }

        public CompareResult(BidderResult bidderResult)
        {
            this.result = bidderResult;
        }

        public BidderResult BidderResult
        {
            get
            {
                return result;
            }
        }

        [TypeConvert]
        public bool IsValid { get => isValid; set => isValid = value; }
        [TypeConvert]
        public object Value1 { get => value1; set => value1 = value; }
        public object Value2 { get => value2; set => value2 = value; }
        public IReportData Data { get => data; set => data = value; }
        [TypeConvert]
        public string Message { get => message; set => message = value; }

        public string ResultTypeName { get => resultTypeName; set => resultTypeName = value; }
    }
}

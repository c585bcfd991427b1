using System.Collections.Generic;

namespace QB.Core.DataModels
{
    /// <summary>
    /// 比较基准: the bidders' results a comparison is measured against.
    /// </summary>
    public class DatumDataModel
    {
        public List<BidderResult> Items { get; set; }
    }
}

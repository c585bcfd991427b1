/*
 * A single negative-deviation row: the base row fields plus its bidder result and document.
 */
using System;
using System.Runtime.InteropServices;
using QB.Model;

namespace QB.Core.DataModels
{
    /// <summary>
    /// 报价清标中单项负偏差:必须被列表绑定
    /// </summary>
    [ComVisible(false)]
    [Serializable]
    public class BjNegative : BjNegativeBase
    {
        public BidderResult BidderResult { get; set; }
        public Document ZBDocument { get; set; }
    }
}

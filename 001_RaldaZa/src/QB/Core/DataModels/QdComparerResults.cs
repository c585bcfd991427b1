using QB.Core.Services;
using QB.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace QB.Core.DataModels
{
    /// <summary>
    /// 清单审查 row kinds: 一致, 遍溢 (a bidder lacks the item), 异常 (a bidder's quantity differs from
    /// the tender's), 单价不同, 信息一致 (every bidder priced the item alike), 有算遍溢.
    /// </summary>
    public enum QdItemCompareResultType
    {
        YiZhi,
        BianYi,
        YiChang,
        DengJiaBuTong,
        XXYiZhi,
        YouSuanBianYi
    }

    /// <summary>
    /// One bidder's values for a 清单审查 row; Key is the bidder's code.
    /// </summary>
    [Serializable]
    [ComVisible(false)]
    public class QdBidderCompareResult
    {
        public string Key { get; set; }
        public string Str { get; set; }
        public string Body { get; set; }
        public string Code { get; set; }
        public decimal Quantity { get; set; }
        public decimal Price { get; set; }
        public decimal Total { get; set; }
        public bool State { get; set; }
    }

    /// <summary>
    /// The rows of a 清单审查 with the kind found for each.
    /// </summary>
    [Serializable]
    [ComVisible(false)]
    public class QdComparerResults
    {
        public List<QdComparerDetail> Detail { get; } = new List<QdComparerDetail>();
    }

    [Serializable]
    [ComVisible(false)]
    public class QdComparerDetail
    {
        public QdItemCompareResult Item { get; set; }
        public QdItemCompareResultType Type { get; set; }
        /// <summary>The row's path (section path and code).</summary>
        public string Identity { get; set; }
    }

    /// <summary>
    /// A bidder of the 清单审查 with its item name per row path ("" where it lacks the item).
    /// </summary>
    [Serializable]
    [ComVisible(false)]
    public class QdBidderResult
    {
        private readonly Dictionary<string, string> _descs = new Dictionary<string, string>();

        public QdBidderResult(Bidder bidder)
        {
            Bidder = bidder;
        }

        public Bidder Bidder { get; private set; }

        public void SetDesc(string identity, string desc)
        {
            _descs[identity] = desc ?? "";
        }

        public string GetDesc(string identity)
        {
            string desc;
            return identity != null && _descs.TryGetValue(identity, out desc) ? desc : "";
        }
    }

    /// <summary>
    /// A bidder's priced items against the tender's: Prices those both have, VoidPrices those only
    /// the bid has (多余), MorePrices those only the tender has (缺少).
    /// </summary>
    [Serializable]
    [ComVisible(false)]
    public class BidderPrices
    {
        /// <summary>
        /// The bid's items against the tender's, matched by path.
        /// </summary>
        public static BidderPrices Build(List<XmItem> tender, List<XmItem> bids)
        {
            var tenderByPath = tender.GroupBy(i => i.Path).ToDictionary(g => g.Key, g => g.First());
            var prices = new BidderPrices();
            foreach (var bid in bids)
            {
                XmItem tenderItem;
                if (tenderByPath.TryGetValue(bid.Path, out tenderItem))
                    prices.Prices.Add(new QdPriceItem(bid, bid.DJ != tenderItem.DJ ? "浮动" : ""));
                else
                    prices.VoidPrices.Add(new QdPriceItem(bid, "正浮动"));
            }
            foreach (var missing in tender.Where(t => bids.All(b => b.Path != t.Path)))
                prices.MorePrices.Add(new QdPriceItem(missing, "负浮动"));
            return prices;
        }

        public List<QdPriceItem> Prices { get; } = new List<QdPriceItem>();
        public List<QdPriceItem> VoidPrices { get; } = new List<QdPriceItem>();
        public List<QdPriceItem> MorePrices { get; } = new List<QdPriceItem>();
    }

    /// <summary>
    /// A priced item: Original the item's total as given, TotalPrice its quantity × unit price;
    /// ItemState 浮动 when the unit price differs from the tender's, 正浮动 for an item only the bid
    /// has, 负浮动 for one only the tender has.
    /// </summary>
    [Serializable]
    [ComVisible(false)]
    public class QdPriceItem
    {
        public QdPriceItem(XmItem item, string itemState)
        {
            Item = item;
            ItemState = itemState;
            Original = item.HJ;
            TotalPrice = Math.Round(item.SL * item.DJ, 2);
        }

        public XmItem Item { get; private set; }
        /// <summary>The item's total as given.</summary>
        public decimal Value { get { return Original; } }
        public string Identity { get { return Item.Path; } }
        public decimal Original { get; set; }
        public decimal TotalPrice { get; set; }
        public bool State { get; set; }
        public string ItemState { get; set; }

        public ValidationResult GetValidation(string text)
        {
            return new ValidationResult(text + "：" + Identity) { Code = Identity };
        }
    }
}

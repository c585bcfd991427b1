using QB.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace QB.Core.DataModels
{
    /// <summary>
    /// Makes the catalogs an evaluation compares.
    /// </summary>
    public interface ICatalogFactory
    {
        IEnumerable<BjCatalog> Create();
    }

    /// <summary>
    /// The catalog of a root's bids: its elements are the bidders' biddings, its Camots one per
    /// bidder with the bid's items (each with the median of the bidders' totals of that item); a
    /// Camot's bidder is the one the resolver gives when read.
    /// </summary>
    [ComVisible(false)]
    public class BjCatalogFactory : ICatalogFactory
    {
        private readonly DocumentRoot _root;
        private readonly Func<Bidder, BidderDataModel> _resolve;

        public BjCatalogFactory(DocumentRoot root, Func<Bidder, BidderDataModel> resolve)
        {
            _root = root;
            _resolve = resolve;
        }

        public IEnumerable<BjCatalog> Create()
        {
            var catalog = new BjCatalog();
            catalog.Elements.AddRange(_root.Bidders.SelectMany(b => b.Biddings ?? Enumerable.Empty<Bidding>()));
            var tender = Items(_root.TBDocuments.FirstOrDefault());
            var bids = _root.Bidders.Where(b => b.Document != null).ToDictionary(b => b, b => Items(b.Document));
            foreach (var pair in bids)
            {
                pair.Key.Prices = BidderPrices.Build(tender, pair.Value);
                var bidder = pair.Key;
                var camot = new BjCamot(() => _resolve(bidder));
                int sn = 1;
                foreach (var item in pair.Value)
                {
                    var totals = bids.Values.Select(v => v.FirstOrDefault(i => i.Path == item.Path)).Where(i => i != null).Select(i => i.HJ).OrderBy(v => v).ToList();
                    camot.BQItems.Add(new BQItem
                    {
                        SN = sn++,
                        Element = new BQElement(item),
                        Value = item.HJ,
                        TotalMedian = totals.Count % 2 == 1 ? totals[totals.Count / 2] : (totals[totals.Count / 2 - 1] + totals[totals.Count / 2]) / 2
                    });
                }
                catalog.Camots.Add(camot);
            }
            return new[] { catalog };
        }

        private static List<XmItem> Items(Document document)
        {
            var items = new List<XmItem>();
            if (document != null && document.RootCatalog != null)
            {
                var catalogs = new[] { document.RootCatalog }.Concat(document.RootCatalog.AllSubCatalogs);
                items.AddRange(catalogs.SelectMany(c => c.XmItems ?? new List<XmItem>()));
            }
            return items;
        }
    }

    [Serializable]
    [ComVisible(false)]
    public class BjCatalog
    {
        public List<object> Elements { get; } = new List<object>();

        public List<BjCamot> Camots { get; } = new List<BjCamot>();
    }

    /// <summary>
    /// A bidder's items in a compared catalog.
    /// </summary>
    [Serializable]
    [ComVisible(false)]
    public class BjCamot
    {
        [NonSerialized]
        private readonly Func<BidderDataModel> _bidder;

        public BjCamot(Func<BidderDataModel> bidder)
        {
            _bidder = bidder;
        }

        public BidderDataModel Bidder { get { return _bidder(); } }

        public List<BQItem> BQItems { get; } = new List<BQItem>();
    }

    /// <summary>
    /// A bid item: its number, element, total (Value) and the median of the bidders' totals of it.
    /// </summary>
    [Serializable]
    [ComVisible(false)]
    public class BQItem
    {
        public int SN { get; set; }

        public BQElement Element { get; set; }

        public decimal Value { get; set; }

        public decimal TotalMedian { get; set; }
    }

    /// <summary>
    /// An item's path, code, name, unit and format (单价 when it has a quantity, else 总价).
    /// </summary>
    [Serializable]
    [ComVisible(false)]
    public class BQElement
    {
        public BQElement(XmItem item)
        {
            Path = item.Path;
            Code = item.BH;
            Name = item.MC;
            Unit = item.DW;
            Format = item.SL != 0 ? QB.Core.Constants.PriceFormat : QB.Core.Constants.TotalFormat;
        }

        public string Path { get; private set; }
        public string Code { get; private set; }
        public string Name { get; private set; }
        public string Unit { get; private set; }
        public string Format { get; private set; }
    }
}

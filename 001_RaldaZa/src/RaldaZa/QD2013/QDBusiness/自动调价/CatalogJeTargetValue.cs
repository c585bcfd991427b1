using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QDBusiness.自动调价
{
    /// <summary>
    /// Target value bound to one catalog and its document.
    /// </summary>
    public class CatalogJeTargetValue : ITargetValue
    {
        private readonly GcCatalog _catalog;

        private double _destValue;

        private readonly double _oldValue;
        private readonly Document _document;

        public double DestValue
        {
            get { return _destValue; }
            set { _destValue = value; }
        }

        public Document CurDocument
        {
            get { return _document; }
        } 
        /// <summary>
        /// The catalog must not be null, because its document is read here. DestValue defaults to 0
        /// and can be reassigned later.
        /// </summary>
        public CatalogJeTargetValue(GcCatalog catalog, double destValue = 0.0)
        {
            _catalog = catalog;
            _destValue = destValue;
            _document = _catalog.Document;
            _oldValue = GetValue();
        }

        /// <summary>
        /// The amount (金额) of the catalog: over the bill items of the catalog and the catalogs under
        /// it, each item's quantity times the amount of its lines (quantity times unit price).
        /// </summary>
        public double GetValue()
        {
            double value = 0;
            _catalog.ForEachXmItems(xmItem =>
            {
                if (xmItem.HLItems == null)
                    return;
                double lines = 0;
                foreach (HLItem line in xmItem.HLItems)
                    lines += line.SL * line.DJ;
                value += xmItem.SL * lines;
            }, true, true);
            return value;
        }

        /// <summary>
        /// The target less the catalog's amount now.
        /// </summary>
        public double GetDiffValue()
        {
            return GetDiffValue(GetValue());
        }

        public double GetDiffValue(double curValue)
        {
            return _destValue - curValue;
        }

        /// <summary>
        /// The amount of the catalog when this target was made.
        /// </summary>
        public double OldValue
        {
            get { return _oldValue; }
        }

        /// <summary>
        /// An adjust item for each line with a price of the catalog's bill items (and of the catalogs
        /// under it); a line several items share is listed once.
        /// </summary>
        public System.Collections.Generic.List<TargetValueAdjustItem> GetAdjustItems()
        {
            var items = new System.Collections.Generic.List<TargetValueAdjustItem>();
            var seen = new System.Collections.Generic.HashSet<HLItem>();
            _catalog.ForEachXmItems(xmItem =>
            {
                if (xmItem.HLItems == null)
                    return;
                foreach (HLItem line in xmItem.HLItems)
                    if (line.DJ != 0 && seen.Add(line))
                        items.Add(new TargetValueAdjustItem(line) { TargetValue = new AdjustTargetValue(this) });
            }, true, true);
            return items;
        }

        public double TargetValue
        {
            get { return _destValue; }
        }

        /// <summary>
        /// The amount the adjustment is to come to.
        /// </summary>
        public double TotalAdjustZh
        {
            get { return _destValue; }
        }

        /// <summary>
        /// 0: the plain pricing (the lines' prices make the amount).
        /// </summary>
        public int CalculationBasis
        {
            get { return 0; }
        }

        private readonly TargetValuePageServices _pageServices = new TargetValuePageServices();

        public TargetValuePageServices PageServices
        {
            get { return _pageServices; }
        }

        /// <summary>
        /// The view item's element (a line's unit price, a bill item's price) gets the new value.
        /// </summary>
        public void AdjustValueAndSave(object dataObject, double newValue)
        {
            VMAdjustObject item = dataObject as VMAdjustObject;
            if (item == null || item.AdjustObject == null)
                return;
            item.AdjustObject.AdjustValueTo(AdjustValueType.Dj, newValue);
            _document.DirtyFlags.DocDataChanged = true;
        }

        /// <summary>
        /// A catalog's amount has no control price, so its predictions are not limited.
        /// </summary>
        public TargetValueRange GetAdjustControlRange(double baseValue, double total, out System.Collections.Generic.Dictionary<double, double> records)
        {
            records = new System.Collections.Generic.Dictionary<double, double>();
            return null;
        }
    }
}

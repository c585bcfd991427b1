using System.Collections.Generic;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QDBusiness.自动调价
{
    /// <summary>
    /// One consumption line (工料机) whose unit price an adjustment to a target value changes: the
    /// price it had (SourceValue), the factor applied to it (AdjustValue) and the price that gives
    /// (PredictValue). Only selected items are adjusted.
    /// </summary>
    public class TargetValueAdjustItem
    {
        public TargetValueAdjustItem()
        {
            AdjustValue = 1;
            IsSelected = true;
        }

        public TargetValueAdjustItem(ClItem line)
            : this()
        {
            Line = line;
            SourceValue = line.DJ;
        }

        /// <summary>
        /// The line whose unit price is adjusted.
        /// </summary>
        public ClItem Line { get; set; }

        /// <summary>
        /// The unit price before the adjustment.
        /// </summary>
        public double SourceValue { get; set; }

        /// <summary>
        /// The factor the unit price is multiplied by.
        /// </summary>
        public double AdjustValue { get; set; }

        /// <summary>
        /// The unit price the adjustment gives; none before it ran.
        /// </summary>
        public double? PredictValue { get; set; }

        public bool IsSelected { get; set; }

        /// <summary>
        /// The target the item is adjusted toward.
        /// </summary>
        public AdjustTargetValue TargetValue { get; set; }

        /// <summary>
        /// An item made from an adjustment view item: its line (when it is one), price and kind.
        /// </summary>
        public TargetValueAdjustItem(VMAdjustObject item)
            : this()
        {
            DataObject = item;
            Line = item.AdjustObject == null ? null : item.AdjustObject.Item as ClItem;
            SourceValue = item.SourceValue;
            ElementType = item.ElementType;
            MatchType = item.ElementType;
        }

        /// <summary>
        /// The view item the adjustment item was made from.
        /// </summary>
        public VMAdjustObject DataObject { get; set; }

        /// <summary>
        /// The kind of the item, and the kind of the rule group it matched.
        /// </summary>
        public ElementMatchType ElementType { get; set; }

        public ElementMatchType MatchType { get; set; }

        public string ElementTypeName
        {
            get { return ElementType.ToString(); }
        }

        /// <summary>
        /// What AdjustValue is: a factor of the price (PercentCost), an amount added (FixedPrice), ...
        /// </summary>
        public AdjustValueType ValueType { get; set; }

        public AdjustStatus AdjustStatus { get; set; }

        /// <summary>
        /// The bill item's code the item belongs to.
        /// </summary>
        public string QDBH { get; set; }

        /// <summary>
        /// Taken into the summary rate already.
        /// </summary>
        public bool FilteredForHZ { get; set; }

        /// <summary>
        /// 1 once the item's prediction is made.
        /// </summary>
        public int PredictedFlag { get; set; }

        /// <summary>
        /// "D" for a cost item, "Z" for a fee item.
        /// </summary>
        public string CostFeeMark { get; set; }

        /// <summary>
        /// The item's share of the counted total, and the counted total it was rounded from.
        /// </summary>
        public double CountedShare { get; set; }

        public double CountedTotal { get; set; }

        /// <summary>
        /// Decimals of the predicted price and of the amount adjusted.
        /// </summary>
        public int Decimai { get; set; } = 2;

        public int AdjustDecimai { get; set; } = 2;

        public bool IsForbidden { get; set; }

        public bool EnableRandom { get; set; }

        /// <summary>
        /// The lower and upper factor the item may take.
        /// </summary>
        public List<double> AdjustRange { get; set; }
    }
}

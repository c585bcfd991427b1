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
        public ITargetValue TargetValue { get; set; }
    }
}

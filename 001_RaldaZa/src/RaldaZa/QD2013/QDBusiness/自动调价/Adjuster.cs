using System;
using System.Collections.Generic;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QDBusiness.自动调价
{
    /// <summary>
    /// Works against the target given at construction. The field is readonly, so the target never
    /// changes for this adjuster.
    /// </summary>
    public class Adjuster : ITargetValueAdjust
    {
        private readonly ITargetValue _target;

        public Adjuster(ITargetValue target)
        {
            _target = target;
        }

        /// <summary>
        /// Brings the target's amount to destvalue: the unit price of each line it covers is
        /// multiplied by the same factor (destvalue over the amount now). An amount of 0 can't be
        /// brought anywhere and stays.
        /// </summary>
        public void AdjustTo(double destvalue)
        {
            _target.DestValue = destvalue;
            double value = _target.GetValue();
            CatalogJeTargetValue catalogValue = _target as CatalogJeTargetValue;
            if (value == 0 || catalogValue == null)
                return;
            double factor = destvalue / value;
            AdjustTo(item => item.AdjustValue = factor, catalogValue.GetAdjustItems());
        }

        /// <summary>
        /// Hands each item to action (which sets its factor), then adjusts them.
        /// </summary>
        public void AdjustTo(Action<TargetValueAdjustItem> action, IEnumerable<TargetValueAdjustItem> items)
        {
            foreach (TargetValueAdjustItem item in items)
                action(item);
            AdjustTo(items);
        }

        /// <summary>
        /// The line of each selected item gets its price before times its factor.
        /// </summary>
        public void AdjustTo(IEnumerable<TargetValueAdjustItem> items)
        {
            foreach (TargetValueAdjustItem item in items)
            {
                if (!item.IsSelected || item.Line == null)
                    continue;
                item.PredictValue = item.SourceValue * item.AdjustValue;
                item.Line.DJ = item.PredictValue.Value;
            }
        }

        /// <summary>
        /// The target the adjuster works against (the project's detail the adjustment page keeps).
        /// </summary>
        public object ProjectDetail
        {
            get { return _target; }
        }
    }
}

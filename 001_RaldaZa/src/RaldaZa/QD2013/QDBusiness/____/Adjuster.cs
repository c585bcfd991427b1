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

        public void AdjustTo(double destvalue)
        {
        }

        public void AdjustTo(Action<TargetValueAdjustItem> action, IEnumerable<TargetValueAdjustItem> items)
        {
        }

        public void AdjustTo(IEnumerable<TargetValueAdjustItem> items)
        {
        }
    }
}

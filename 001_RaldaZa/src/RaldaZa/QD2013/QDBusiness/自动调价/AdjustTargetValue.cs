using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QDBusiness.自动调价
{
    /// <summary>
    /// The target an adjust item is brought toward: read as a number it is the amount to reach
    /// (DestValue); GetValue gives the amount now.
    /// </summary>
    public class AdjustTargetValue
    {
        public AdjustTargetValue(ITargetValue target)
        {
            Target = target;
        }

        public ITargetValue Target { get; private set; }

        public double GetValue()
        {
            return Target.GetValue();
        }

        public static implicit operator double(AdjustTargetValue value)
        {
            return value == null || value.Target == null ? 0 : value.Target.DestValue;
        }
    }

    /// <summary>
    /// Where an item stands in the adjustment: not yet matched, adjusted by a rule, matched by none,
    /// or kept out of the counted total.
    /// </summary>
    public enum AdjustStatus
    {
        None,
        Applied,
        DisMatch,
        NotCounted,
    }
}

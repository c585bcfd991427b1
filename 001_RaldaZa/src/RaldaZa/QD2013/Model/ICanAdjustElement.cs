/*
 * Extends ITargetValueElement with property lookup by name, AdjustValueTo with a new double, and a
 * match test against ElementMatchType.
 */
using System;

namespace RaldaZa.QD2013.Model
{
    public interface ICanAdjustElement : ITargetValueElement
    {
        object GetPropertyValue(String name);
        void AdjustValueTo(AdjustValueType type, double newValue);
        bool IsMathType(ElementMatchType type);
    }
}

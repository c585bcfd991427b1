/*
 * Treats two values as equal when their ToString texts are equal; two nulls count as equal.
 */
using System;

namespace QB.Fx.Comparer.ValueComparers
{
    public class ToStringComparer<T> : DynamicValueComparer<T>
    {
        public ToStringComparer() : base((v1, v2, s) => string.Equals(v1?.ToString(), v2?.ToString()))
        {
        }
    }
}

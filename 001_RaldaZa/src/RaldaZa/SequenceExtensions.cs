using System;
using System.Collections.Generic;

namespace RaldaZa
{
    /// <summary>
    /// Sequence helpers every part of the program calls without a using line (the root namespace
    /// encloses them all).
    /// </summary>
    public static class SequenceExtensions
    {
        /// <summary>
        /// Runs the action on every item, in order.
        /// </summary>
        public static void ForEach<T>(this IEnumerable<T> items, Action<T> action)
        {
            foreach (T item in items)
                action(item);
        }
    }
}

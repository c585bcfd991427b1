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

        /// <summary>
        /// Each item's value by the selector, in order, as an array.
        /// </summary>
        public static TResult[] Map<T, TResult>(this IEnumerable<T> items, Func<T, TResult> selector)
        {
            return System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(items, selector));
        }

        /// <summary>
        /// The items the predicate holds for, in order, as an array.
        /// </summary>
        public static T[] Filter<T>(this IEnumerable<T> items, Func<T, bool> predicate)
        {
            return System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Where(items, predicate));
        }

        /// <summary>
        /// As Filter: the items the predicate holds for.
        /// </summary>
        public static T[] When<T>(this IEnumerable<T> items, Func<T, bool> predicate)
        {
            return Filter(items, predicate);
        }

        /// <summary>
        /// The items of every array, one after another.
        /// </summary>
        public static T[] Flat<T>(this IEnumerable<T[]> arrays)
        {
            return System.Linq.Enumerable.ToArray(System.Linq.Enumerable.SelectMany(arrays, a => a));
        }

        /// <summary>
        /// The items as a set (repeats once).
        /// </summary>
        public static System.Collections.Generic.HashSet<T> ToHS<T>(this System.Collections.Generic.IEnumerable<T> items)
        {
            return new System.Collections.Generic.HashSet<T>(items);
        }
    }
}

/*
 * Builds dictionaries from sequences where the first item for a key wins and later duplicates are
 * skipped. It also tests for null or empty sequences and joins items into one text. Each
 * ToDictionaryEx overload treats a null source as empty; the two without a comparer key by string
 * with the default comparer.
 */
using System;
using System.Collections.Generic;

namespace RaldaZa.Framework.Extension
{
    public static class EnumerableExtension
    {
        public static Dictionary<TKey, TElement> ToDictionaryEx<TSource, TKey, TElement>(
            this IEnumerable<TSource> source, Func<TSource, TKey> keySelector,
            Func<TSource, TElement> elementSelector, IEqualityComparer<TKey> comparer)
        {
            // A null comparer makes the dictionary use the default equality for TKey.
            var result = new Dictionary<TKey, TElement>(comparer);
            if (source == null)
                return result;
            foreach (var item in source)
            {
                TKey key = keySelector(item);
                // Duplicates are skipped instead of throwing, and elementSelector runs only for
                // kept items: ("a",1),("a",2) gives {a:1}. A null key makes ContainsKey throw
                // ArgumentNullException.
                if (result.ContainsKey(key))
                    continue;
                result.Add(key, elementSelector(item));
            }
            return result;
        }

        public static Dictionary<string, TElement> ToDictionaryEx<TSource, TElement>(this IEnumerable<TSource> source,
            Func<TSource, string> keySelector, Func<TSource, TElement> elementSelector)
        {
            var result = new Dictionary<string, TElement>();
            if (source == null)
                return result;
            foreach (var item in source)
            {
                string key = keySelector(item);
                if (result.ContainsKey(key))
                    continue;
                result.Add(key, elementSelector(item));
            }
            return result;
        }

        public static Dictionary<string, TElement> ToDictionaryEx<TElement>(this IEnumerable<TElement> elements,
            Func<TElement, string> keyFunc)
        {
            var result = new Dictionary<string, TElement>();
            if (elements == null)
                return result;
            foreach (var element in elements)
            {
                string key = keyFunc(element);
                if (result.ContainsKey(key))
                    continue;
                result.Add(key, element);
            }
            return result;
        }

        /// <summary>
        /// The items are null or none.
        /// </summary>
        public static bool IsNullOrEmpty<T>(this IEnumerable<T> items)
        {
            if (items == null)
                return true;
            // Only the first MoveNext runs, so a long or lazy sequence is not walked in full, and
            // the enumerator is disposed.
            using (IEnumerator<T> e = items.GetEnumerator())
                return !e.MoveNext();
        }

        /// <summary>
        /// The items written one after another, split by commas ("A,B,C"; nothing for no items).
        /// </summary>
        public static System.Text.StringBuilder WriteCommaSplit<T>(this IEnumerable<T> items)
        {
            var text = new System.Text.StringBuilder();
            foreach (T item in items)
            {
                // The comma depends on text already written, so empty or null items at the start
                // add no comma: "","b" gives "b" while "a","","c" gives "a,,c".
                if (text.Length > 0) text.Append(',');
                text.Append(item);
            }
            return text;
        }

        /// <summary>
        /// The texts joined pairwise by join, left to right; "" when there are none
        /// </summary>
        public static string AggregateString(this IEnumerable<string> source, Func<string, string, string> join)
        {
            string result = null;
            foreach (var item in source)
                result = result == null ? item : join(result, item);
            return result ?? "";
        }
    }
}

using System;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Lookup results remembered per list under a key, so repeated searches of a template list
    /// (quota fee tables, their fee items) are done once. The memory lives as long as the list.
    /// </summary>
    public static class ElementListMemCache
    {
        private static readonly ConditionalWeakTable<object, ConcurrentDictionary<string, object>> Memory =
            new ConditionalWeakTable<object, ConcurrentDictionary<string, object>>();

        /// <summary>
        /// The result remembered for key on this list; false when none is remembered yet (a
        /// remembered null counts as found).
        /// </summary>
        public static bool TryGetMem<T>(this IElementList list, string key, out T value)
        {
            object found;
            if (Memory.GetOrCreateValue(list).TryGetValue(key, out found))
            {
                value = (T)found;
                return true;
            }
            value = default(T);
            return false;
        }

        /// <summary>
        /// The result remembered for key on this list; when there is none, find is run on the
        /// list and its result remembered.
        /// </summary>
        public static TResult GetCacheItem<TList, TResult>(this TList list, string key, Func<TList, TResult> find)
            where TList : IElementList
        {
            return (TResult)Memory.GetOrCreateValue(list).GetOrAdd(key, _ => find(list));
        }
    }
}

/*
 * Gives ConcurrentDictionary a bool Remove that discards the removed value and returns true only
 * when this call removed the key.
 */
using System.Collections.Concurrent;

namespace RaldaZa.Framework.Core.Extension
{
    public static class ConcurrentDictionaryExtensions
    {
        public static bool Remove<TKey, TValue>(this ConcurrentDictionary<TKey, TValue> dict,TKey key)
        {
            TValue value;
            return dict.TryRemove(key, out value);
        }
    }
}

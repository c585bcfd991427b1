/*
 * Elements live as keys of a ConcurrentDictionary, so uniqueness follows its key comparison; the
 * byte values carry nothing.
 */
using System.Collections.Concurrent;

namespace RaldaZa.Framework.Core.Collections
{
    /// <summary>
    /// 线程安全的集合（无重复元素），以 ConcurrentDictionary 的键保存元素。
    /// </summary>
    public class ConcurrentHashSet<T>
    {
        private readonly ConcurrentDictionary<T, byte> _items = new ConcurrentDictionary<T, byte>();
    }
}

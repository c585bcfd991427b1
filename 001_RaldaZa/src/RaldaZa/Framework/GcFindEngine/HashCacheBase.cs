using System.Collections.Generic;

namespace RaldaZa.Framework.GcFindEngine
{
    /// <summary>
    /// 使用hashcode作为key的缓存存储基类
    /// </summary>
    /// <typeparam name="TValue"></typeparam>
    public class HashCacheBase<TValue> where TValue : class,new()
    {
        /// <summary>
        /// 缓存项
        /// </summary>
        private Dictionary<int, TValue> _caches;
        /// <summary>
        /// 作为GcFindLogic对象成功时候存储在内存中的缓存对象
        /// </summary>
        public Dictionary<int, TValue> Caches
        {
            // Created on first read. The property has no setter, so Json.NET can only fill it
            // through this getter.
            get
            {
                if(_caches == null)
                {
                    _caches = new Dictionary<int, TValue>();
                }
                return _caches;
            }
        }

        /// <summary>
        /// 是否存在指定键的项
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public bool Exist(string key)
        {
            // Keys are stored as string.GetHashCode values. Two codes with the same hash share one
            // slot, and a null key throws NullReferenceException. .NET does not guarantee these
            // hashes match across runtime versions or 32/64-bit processes.
            if (Caches.ContainsKey(key.GetHashCode()))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 根据key查找项
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public TValue Find(string key)
        {
            // Returns null for an absent key rather than throwing.
            if (Caches.ContainsKey(key.GetHashCode()))
            {
                return Caches[key.GetHashCode()];
            }
            return null;
        }

        /// <summary>
        /// 根据key查找项
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public TValue Find(int key)
        {
            if (Caches.ContainsKey(key))
            {
                return Caches[key];
            }
            return null;
        }

        /// <summary>
        /// 新增键值对
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public void Add(string key, TValue value)
        {
            // Dictionary.Add throws ArgumentException on a duplicate hash, so callers check Exist
            // first.
            Caches.Add(key.GetHashCode(), value);
        }

        /// <summary>
        /// 新增键值对
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public void Add(int key, TValue value)
        {
            Caches.Add(key, value);
        }

    }
}

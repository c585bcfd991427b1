/*
 * Keeps items in an ObjectCache under keys that must not be blank. Every Add and GetOrAdd overload
 * turns its expiry into a CacheItemPolicy and ends in the policy overload, which validates the key
 * before touching the cache. GetOrAdd stores a Lazy<T> rather than the value itself, which is why
 * Get unwraps a Lazy<T> as well as returning plain items.
 */
using System;
using System.Runtime.Caching;

namespace RaldaZa.QD2013.QDCommon.Cache
{
    /// <summary>
    /// 缓存服务类的存取:条目按键存放在 ObjectCache 中,没有给出过期方式的条目在默认时长后过期
    /// </summary>
    public partial class CachingService
    {
        public CachingService()
            : this(MemoryCache.Default)
        {
        }

        public CachingService(ObjectCache cache)
        {
            if (cache == null)
            {
                throw new ArgumentNullException("cache");
            }
            _cacheProvider = cache;
            // 1200 seconds, so entries added without an expiry live 20 minutes.
            _defaultCacheDurationSeconds = 60 * 20;
        }

        public void Add<T>(string key, T item)
        {
            // The expiry is fixed when the item is added; reading the item does not extend it,
            // unlike the sliding overload.
            Add(key, item, DateTimeOffset.Now.AddSeconds(_defaultCacheDurationSeconds));
        }

        public void Add<T>(string key, T item, DateTimeOffset absoluteExpiration)
        {
            Add(key, item, new CacheItemPolicy { AbsoluteExpiration = absoluteExpiration });
        }

        public void Add<T>(string key, T item, TimeSpan slidingExpiration)
        {
            Add(key, item, new CacheItemPolicy { SlidingExpiration = slidingExpiration });
        }

        public void Add<T>(string key, T item, CacheItemPolicy policy)
        {
            // This is checked before the key, so a call where both are null reports the item. For
            // a value type T this test never holds.
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }
            ValidateKey(key);
            _cacheProvider.Set(key, item, policy);
        }

        /// <summary>
        /// 取缓存的条目;没有该键或条目不是 T 时取 T 的默认值
        /// </summary>
        public T Get<T>(string key)
        {
            ValidateKey(key);
            var item = _cacheProvider.Get(key);
            // Unwraps only a Lazy of exactly T. A Lazy<int> stored by GetOrAdd<int> gives its
            // value to Get<int>, but Get<long> on the same key falls through and yields 0.
            var lazy = item as Lazy<T>;
            if (lazy != null)
            {
                return lazy.Value;
            }
            return item is T ? (T)item : default(T);
        }

        public T GetOrAdd<T>(string key, Func<T> addItemFactory)
        {
            return GetOrAdd(key, addItemFactory, DateTimeOffset.Now.AddSeconds(_defaultCacheDurationSeconds));
        }

        public T GetOrAdd<T>(string key, Func<T> addItemFactory, DateTimeOffset absoluteExpiration)
        {
            return GetOrAdd(key, addItemFactory, new CacheItemPolicy { AbsoluteExpiration = absoluteExpiration });
        }

        public T GetOrAdd<T>(string key, Func<T> addItemFactory, TimeSpan slidingExpiration)
        {
            return GetOrAdd(key, addItemFactory, new CacheItemPolicy { SlidingExpiration = slidingExpiration });
        }

        /// <summary>
        /// 取缓存的条目;没有时由工厂生成并放入缓存。同一键同时到来的调用只生成一次;
        /// 工厂出错时条目被移除,异常交给调用者
        /// </summary>
        public T GetOrAdd<T>(string key, Func<T> addItemFactory, CacheItemPolicy policy)
        {
            ValidateKey(key);
            var newLazy = new Lazy<T>(addItemFactory);
            // AddOrGetExisting returns null when this Lazy was stored, otherwise the entry already
            // under the key. Concurrent callers therefore share one Lazy, and its default
            // thread-safe mode runs the factory once.
            var existing = _cacheProvider.AddOrGetExisting(key, newLazy, policy);
            if (existing == null)
            {
                existing = newLazy;
            }
            var lazy = existing as Lazy<T>;
            if (lazy == null)
            {
                // A plain T put there by Add is returned as it is. Any other entry, such as a Lazy
                // of a different type, is replaced by the new Lazy.
                if (existing is T)
                {
                    return (T)existing;
                }
                _cacheProvider.Set(key, newLazy, policy);
                lazy = newLazy;
            }
            try
            {
                return lazy.Value;
            }
            catch
            {
                // A Lazy keeps the exception its factory threw. Without this removal, every later
                // call for this key would rethrow that exception instead of retrying the factory.
                _cacheProvider.Remove(key);
                throw;
            }
        }

        public void Remove(string key)
        {
            ValidateKey(key);
            _cacheProvider.Remove(key);
        }

        private static void ValidateKey(string key)
        {
            if (key == null)
            {
                throw new ArgumentNullException("key");
            }
            // Null is handled first so that it raises ArgumentNullException; this check catches ""
            // and keys made only of spaces or tabs.
            if (string.IsNullOrWhiteSpace(key))
            {
                throw new ArgumentOutOfRangeException("key", "Cache keys cannot be empty or whitespace");
            }
        }
    }
}

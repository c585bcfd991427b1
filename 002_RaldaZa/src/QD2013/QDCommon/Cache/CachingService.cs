/*
 * Cache service implementing IAppCache, holding an ObjectCache provider, a default duration in
 * seconds, and a static instance starting as null.
 */
using System.Runtime.Caching;

namespace RaldaZa.QD2013.QDCommon.Cache
{
    /// <summary>
    /// 缓存服务类,一般应用于XElement文档缓存和XmlDocument缓存
    /// </summary>
    public partial class CachingService : IAppCache
    {
        private readonly ObjectCache _cacheProvider;
        private int _defaultCacheDurationSeconds;
        /// <summary>
        /// 缓存服务类(保留)
        /// </summary>
        internal static CachingService _instance = null;

    }
}

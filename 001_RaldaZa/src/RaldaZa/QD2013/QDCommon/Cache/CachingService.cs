/*
 * Implements IAppCache over a System.Runtime.Caching ObjectCache with a default lifetime in
 * seconds.
 */
using System.Runtime.Caching;
using System.Windows.Forms;
using RaldaZa.Framework.Common.CustormException;
using RaldaZa.Framework.Core.Security;

namespace RaldaZa.QD2013.QDCommon.Cache
{
    /// <summary>
    /// 内存缓存机制
    /// </summary>
    public class CachingService : IAppCache
    {
        private readonly ObjectCache _cache;
        /// <summary>
        /// An int count of seconds; not readonly, so it may change after construction.
        /// </summary>
        private int _defaultCacheSeconds;
    }
}

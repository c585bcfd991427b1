using System;
using System.Runtime.Caching;

namespace RaldaZa.QD2013.QDCommon.Cache
{
    /// <summary>
    /// 应用程序的缓存接口定义
    /// <para>1.各种Add重载,参数都带有item</para>
    /// <para>2.几种缓存Get操作添加</para>
    /// </summary>
    public interface IAppCache
    {
        #region  Add部分
        /// <summary>
        /// Adds with the default duration; an existing key is replaced or kept as the ObjectCache
        /// implementation decides.
        /// </summary>
        void Add<T>(string key, T item);

        /// <summary>
        /// Item expires at the given point in time whether or not it is read.
        /// </summary>
        void Add<T>(string key, T item, DateTimeOffset absoluteExpiration);

        /// <summary>
        /// Item expires after this much time passes without a read; each read extends it.
        /// </summary>
        void Add<T>(string key, T item, TimeSpan slidingExpiration);

        /// <summary>
        /// Full policy form; the other Add overloads reduce to building such a policy.
        /// </summary>
        void Add<T>(string key, T item, CacheItemPolicy policy);

        #endregion  //Add部分

        #region Get操作重载方法

        /// <summary>
        /// 尝试获取缓存中的数据,如果数据为空,返回默认值，如果不为空，数据转型为(T)类型
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="key"></param>
        /// <returns></returns>
        T Get<T>(string key);

        #endregion  //Get操作重载方法

        #region 复合操作重载
        /// <summary>
        ///  获取或添加具有已定义的固定值的项的简单方法。
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="key"></param>
        /// <param name="addItemFactory"></param>
        /// <returns></returns>
        T GetOrAdd<T>(string key, Func<T> addItemFactory);

        /// <summary>
        ///  获取或添加具有已定义的固定值的项的简单方法。这个方法
        /// 允许我们定义自定义的失效时间
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="key"></param>
        /// <param name="addItemFactory"></param>
        /// <param name="absoluteExpiration"></param>
        /// <returns></returns>
        T GetOrAdd<T>(string key, Func<T> addItemFactory, DateTimeOffset absoluteExpiration);

        /// <summary>
        /// 获取或添加具有已定义的固定值的项的简单方法。这个方法
        /// 允许我们定义自定义的失效时间
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="key"></param>
        /// <param name="addItemFactory"></param>
        /// <param name="slidingExpiration"></param>
        /// <returns></returns>
        T GetOrAdd<T>(string key, Func<T> addItemFactory, TimeSpan slidingExpiration);

        /// <summary>
        /// 获取或添加具有已定义的固定值的项的简单方法。这个方法
        /// 允许我们定义自定义的失效时间
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="key"></param>
        /// <param name="addItemFactory"></param>
        /// <param name="policy"></param>
        /// <returns></returns>
        T GetOrAdd<T>(string key, Func<T> addItemFactory, CacheItemPolicy policy);


        #endregion  // 复合操作重载

        #region Remove操作
        /// <summary>
        /// 缓存键值移除方法
        /// </summary>
        /// <param name="key"></param>
        void Remove(string key);

        #endregion
    }
}

/*
 * Base layers for data access backed by a file. The non-generic class keeps a path and a password,
 * both readonly and so set only in a constructor, and requires OpenDb. The generic class adds a
 * typed DbHelper connection and requires a factory that builds one from a path and a password.
 */
using System.Collections.Generic;
using System.Runtime.Caching;
using RaldaZa.QD2013.Data.Common.Utils;

namespace RaldaZa.QD2013.Data.Core
{
    public abstract class BaseFileDbDal : BaseDbDal
    {
        protected readonly string _path;

        protected readonly string _pwd;

        /// <summary>
        /// 打开数据字
        /// </summary>
        public abstract void OpenDb(string path, string pwd);
    }


    /// <summary>
    /// HelperCache is static inside a generic type, so each TDbHelper type gets its own separate
    /// dictionary.
    /// </summary>
    public abstract class BaseFileDbDal<TDbHelper> : BaseFileDbDal
        where TDbHelper : IDbHelper
    {
        /// <summary>
        /// 数据库连接
        /// </summary>
        public TDbHelper DbHelper;


        /// <summary>
        /// 实例类集合
        /// </summary>
        private static readonly Dictionary<string, TDbHelper> HelperCache;

        /// <summary>
        /// 新建一个连接对象
        /// </summary>
        /// <param name="path"></param>
        /// <param name="pwd"></param>
        /// <returns></returns>
        protected abstract TDbHelper NewDbHlper(string path, string pwd);
    }
}

/*
 * Layers the data-access base classes: BaseDbDal holds a global cache switch, BaseFileDbDal adds a
 * path, a password and an abstract OpenDb, and the generic layer ties a helper type to a static
 * dictionary of helpers and a factory method. BaseSqliteDbDal fixes the helper type to
 * SqLiteDbHelper.
 */
using System.Collections.Generic;
using RaldaZa.QD2013.Data.Common.Utils;

namespace RaldaZa.QD2013.Data.Core
{
    /// <summary>
    /// 数据层抽象类
    /// </summary>
    public class BaseDbDal
    {
        /// <summary>
        /// 是否使用数据缓存
        /// </summary>
        public static bool isUseDbCache;
    }

    /// <summary>
    /// 文件数据库访问类
    /// </summary>
    public abstract class BaseFileDbDal :BaseDbDal
    {
        protected readonly string _path;
        protected readonly string _pwd;
        
        /// <summary>
        /// 打开指定数据
        /// </summary>
        /// <param name="path"></param>
        /// <param name="pwd"></param>
        public abstract void OpenDb(string path, string pwd);
    }
    
    public abstract class BaseFileDbDal<TDbHelper> : BaseFileDbDal where TDbHelper : IDbHelper
    {
        /// <summary>
        /// Static in a generic class, so each closed TDbHelper type has its own dictionary, keyed
        /// by string.
        /// </summary>
        private static readonly Dictionary<string, TDbHelper> _dbHelpers;

        /// <summary>
        /// 操作帮助类
        /// </summary>
        public TDbHelper DbHelper;

        
        protected abstract TDbHelper NewDbHlper(string path, string pwd);
    }


    /// <summary>
    /// SQLLite数据访问类
    /// </summary>
    public partial class BaseSqliteDbDal : BaseFileDbDal<SqLiteDbHelper>
    {
    }
}

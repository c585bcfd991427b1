/*
 * Base classes for data-access objects: BaseFileDbDal keeps the file path and password passed to
 * its constructor, and its parameterless constructor leaves both null.
 */
namespace RaldaZa.QD2013.Data.Core
{
    public  class BaseDbDal
    {
        /// <summary>
        /// 是否使用数据库行缓存
        /// </summary>
        public static bool isUseDbCache;
    }

    public abstract class BaseFileDbDal : BaseDbDal
    {
        protected readonly string _path;

        protected readonly string _pwd;

        public abstract void OpenDb(string path, string pwd);

        public BaseFileDbDal()
        {
        }

        public BaseFileDbDal(string path, string pwd)
        {
            this._path = path;
            this._pwd = pwd;
        }
    }

}

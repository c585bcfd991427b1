using RaldaZa.QD2013.Data.Common.Utils;

namespace RaldaZa.QD2013.Data.Core
{
    /// <summary>
    /// SQLite flavour of the file-database base. Helpers are built from the path alone.
    /// </summary>
    public class BaseSqliteDbDal : BaseFileDbDal<SqLiteDbHelper>
    {
        public BaseSqliteDbDal()
        { }
        public BaseSqliteDbDal(string path, string pwd)
            : base(path, pwd)
        { }

        protected override SqLiteDbHelper NewDbHlper(string path, string pwd)
        {
            return new SqLiteDbHelper(path);
        }
    }
}

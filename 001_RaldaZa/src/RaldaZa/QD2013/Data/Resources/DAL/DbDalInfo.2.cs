using System.Data.SqlClient;
using RaldaZa.QD2013.Data.Common.Utils;
using RaldaZa.QD2013.Data.Core;

namespace RaldaZa.QD2013.Data.Resources.DAL
{
    /// <summary>
    /// 基本信息
    /// </summary>
    public class DbDalInfo : BaseSqliteDbDal, IDBInfo
    {
    }
}

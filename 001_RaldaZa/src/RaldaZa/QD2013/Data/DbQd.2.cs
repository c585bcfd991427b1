using System.Runtime.Caching;
using RaldaZa.QD2013.Data.Common;
using Dapper.Rainbow.Sqlite;

namespace RaldaZa.QD2013.Data
{
    /// <summary>
    /// 清单数据库
    /// </summary>
    public class DbQd : MySqliteDb<DbQd>
    {
    }

}

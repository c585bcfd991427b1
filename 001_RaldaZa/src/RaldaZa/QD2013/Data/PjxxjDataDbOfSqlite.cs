/*
 * SQLite counterpart exposing the same PJXXB table as Pjxxb; PjxxjDataDb creates it for files
 * passing the header check and sends its raw SQL insert through it.
 */
using RaldaZa.QD2013.Data.Entity;
using System;
using System.Data.Common;
using System.Linq.Expressions;

namespace RaldaZa.QD2013.Data
{
    public class PjxxjDataDbOfSqlite : MySqliteDb<PjxxjDataDbOfSqlite>
    {
        #region 构造函数

        public PjxxjDataDbOfSqlite()
        {


        }
        public PjxxjDataDbOfSqlite(string conStr)
            : base(conStr)
        {
        }

        public PjxxjDataDbOfSqlite(String file, string pwd)
            : base(file, pwd)
        {
        }
        #endregion


        public MyTable<PJXXB> Pjxxb { get; set; }

    }
}

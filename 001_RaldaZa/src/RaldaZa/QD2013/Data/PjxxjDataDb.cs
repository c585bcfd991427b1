/*
 * Opens a PJXXB data file with one of two back ends chosen by its header: a SQLite file gets
 * PjxxjDataDbOfSqlite, anything else PjxxjDataDbOfAccess, and only that helper is set. Inserts run
 * raw SQL through the SQLite helper, and Dispose releases whichever helper exists.
 */
using System;
using RaldaZa.QD2013.Data.Entity;

namespace RaldaZa.QD2013.Data
{
    public class PjxxjDataDb : IDisposable
    {
        #region xxj

        bool IsSqliteXxj { get; set; }

        PjxxjDataDbOfSqlite SqliteXxjHelper { get; set; }
        PjxxjDataDbOfAccess AccessXxjHelper { get; set; }
        /// <summary>
        /// 构造函数
        /// 根据文件是否是数据库文件，实例化不同的内部类
        /// 强制使用指定的内部类
        /// </summary>
        /// <param name="file"></param>
        /// <param name="pwd"></param>
        public PjxxjDataDb(String file, string pwd)
        {
            // The header check opens the file, so a missing path throws before any helper is made;
            // an empty file reads as zeros and goes to Access.
            IsSqliteXxj = IsSqlite(file);
            if (IsSqliteXxj)
            {

                SqliteXxjHelper = new PjxxjDataDbOfSqlite(file, pwd);
            }
            else
            {

                AccessXxjHelper = new PjxxjDataDbOfAccess(file, pwd);
            }

        }

        /// <summary>
        /// 判断文件是否是sqlite数据库文件
        /// </summary>
        /// <param name="dbPath"></param>
        /// <returns></returns>
        public static bool IsSqlite(string dbPath)
        {
            return SqliteDatabase<PjxxjDataDbOfSqlite>.IsSqliteOrgFile(dbPath);
        }




        #region  操作接口

        /// <summary>
        /// 使用 sql 语句操纵 数据库，避免 orm 临时对象创建带来的效率开销
        /// </summary>
        /// <returns></returns>
        public int InsertIntoPjxxbBySql(string pjgc)
        {
            var sql = "insert into PJXXB(PJGC) VALUES (@PJGC)";
            // Only the SQLite helper runs this, so the file must have passed the header check.
            var reval = SqliteXxjHelper.ExecuteSql(sql, new
            {
                PJGC = pjgc,

            });
            return reval;
        }
        #endregion


        #region Dispose

        public void Dispose()
        {
            if (SqliteXxjHelper != null)
                SqliteXxjHelper.Dispose();
            if (AccessXxjHelper != null)
                AccessXxjHelper.Dispose();
        }


        #endregion

        #endregion
    }
}

/*
 * Access-backed base class whose constructors forward a connection string, or a file and password,
 * to AccessDatabase, and whose table-creation hook returns an action that does nothing.
 */
using System;
using Dapper.Rainbow.Access;


namespace RaldaZa.QD2013.Data
{
    public partial class MyAccessDb<TDatabase> : AccessDatabase<TDatabase> where TDatabase : Database<TDatabase>, new()
    {
        public MyAccessDb()
        {
        }

        public MyAccessDb(string conStr)
            : base(conStr)
        {
        }

        public MyAccessDb(String file, string pwd)
            : base(file, pwd)
        {
        }

        /// <summary>
        /// 处理 access 数据表
        /// </summary>
        /// <returns></returns>
        public override Action<TDatabase> CreateTableConstructorForTable()
        {
            return db => { };
        }

    }

}

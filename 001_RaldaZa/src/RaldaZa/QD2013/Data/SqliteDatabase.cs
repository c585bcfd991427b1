using System;
using System.Linq.Expressions;
using System.Data.SQLite;
using System.Data.Common;
using System.IO;
using Dapper.Rainbow.Sqlite;

namespace RaldaZa.QD2013.Data
{
    /// <summary>
    /// 此类型继承了一些基于Sqlite数据库本身的一些方法，比如创建。
    /// </summary>
    public class SqliteDatabase<TDatabase> : Database<TDatabase> where TDatabase : Database<TDatabase>, new()
    {
        #region 构造函数

        public SqliteDatabase()
        {


        }
        public SqliteDatabase(string conStr)
            : base(conStr)
        {
        }

        public SqliteDatabase(String file, string pwd)
            : base(file, pwd)
        {
        }

        #endregion

        #region 判断文件是否为 sqlite

        /// <summary>
        /// 比较两个字节数组的内容是否相同？
        /// </summary>
        /// <param name="b1"></param>
        /// <param name="b2"></param>
        /// <returns></returns>
        static int MemoryCompare2(byte[] b1, byte[] b2)
        {
            // Returns 0 when b2 is shorter than b1, so the loop never reads past the end of b2.
            if (b2.Length < b1.Length) return 0;
            // Only the first b1.Length bytes are compared; extra bytes in b2 are ignored.
            for (int i = 0; i < b1.Length; i++)
            {
                if (b1[i] != b2[i]) return 0;
            }
            return 1;
        }

        /// <summary>
        /// 通过文件头部的一些二进制数号来判断是否为 sqlite 数据库文件
        /// </summary>
        /// <param name="stream"></param>
        /// <returns></returns>
        static bool IsSqliteOrgFile(Stream stream)
        {
            // 32 bytes are read but only the 16-byte header is compared. A file shorter than that
            // leaves zeros in the buffer, and an empty file fails at the first byte, 'S'.
            byte[] bs1k = new byte[32];
            stream.Read(bs1k, 0, bs1k.Length);
            return MemoryCompare2(SqliteHeaderBytes, bs1k) == 1;
        }

        /// <summary>
        /// 通过文件头部的一些二进制数号来判断是否为 sqlite 数据库文件
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static bool IsSqliteOrgFile(string fileName)
        {
            // FileMode.Open throws if the file does not exist; FileShare.Read lets other readers
            // keep it open.
            using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                return IsSqliteOrgFile(stream);
            }
        }
        //下面是用于生成对象的代码

        /// <summary>
        /// 通过指定的 SQLite 数据库文件,构建一个 SQLite 的 ConnecionString 
        /// </summary>
        /// <param name="_dbPath"></param>
        /// <param name="_password"></param>
        /// <returns></returns>
        static string GetConnectionString(string _dbPath, string _password)
        {
            // Example: "a.db" and "x" give "Data Source=a.db;Version=3;password=x;Page Size=1024".
            return "Data Source=" + _dbPath + ";Version=3;password=" + _password + ";Page Size=1024";


        }

        /// <summary>
        ///  通过指定的sqlite 的完全的文件路径字符串和 密码 
        ///  如果文件不是  sqlite数据库文件，则不返回连接对象
        /// </summary>
        /// <param name="file"></param>
        /// <param name="pwd"></param>
        /// <returns></returns>
        private static DbConnection GetDbConnection(string file, string pwd)
        {
            // Returns an unopened connection only for files with the SQLite header, otherwise
            // null, so callers must check.
            var _dbPath = file;

            // check for sqlite file

            if (IsSqliteOrgFile(_dbPath))
            {



                //创建数据库连接
                var team = new SQLiteConnection(GetConnectionString(_dbPath, pwd));

                return team;
            }
            return null;


        }

        /// <summary>
        /// 通过指定的sqlite 的ConnectionString字符串
        /// 只有在文件路径指定的文件是 sqlite数据库文件的情况下，才返回连接对象，否则返回null
        ///  [SQLITE_NOTADB]      file is encrypted or is not a database
        ///   实验发现 如果 指定的文件是非 sqlite 数据库文件或是加密 的sqlite 数据库文件，那么创建连接的时候不报错，但是执行 sqlite
        ///   对应的sql 语句的时候会提示 出错。 [SQLITE_NOTADB]      file is encrypted or is not a database
        ///  所以增加此函数的时候，先判断 文件的类型
        /// </summary>
        /// <param name="constr"></param>
        /// <returns></returns>
        private static DbConnection GetDbConnection(string constr)
        {
            // The header check needs a file path, so the Data Source is pulled out of the
            // connection string first.
            var dbPath = new SQLiteConnectionStringBuilder(constr).DataSource;

            // check for sqlite file

            if (IsSqliteOrgFile(dbPath))
            {
                //创建数据库连接
                var team = new SQLiteConnection(constr);


                return team;
            }
            return null;


        }

        #endregion

        #region Private Field

        /// <summary>
        /// the header of sqlite's binary.  
        /// </summary>
        private static readonly byte[] SqliteHeaderBytes = new byte[] {
            (byte)'S', (byte)'Q', (byte)'L', (byte)'i', (byte)'t', (byte)'e', (byte)' ', 
            (byte)'f', (byte)'o', (byte)'r', (byte)'m', (byte)'a', (byte)'t', (byte)' ', (byte)'3', (byte)'\0'};
        #endregion
    }
}

/*
 * SQLite data access base: every query and command method goes through the Helper property, which
 * opens the shared SqLiteDbHelper for DBpath on first use and reuses it until DBpath is set again.
 * Construction therefore never touches the file. The methods add little of their own: GetSingle
 * maps DBNull to null, ExecuteNonQueryAndSelectLastId parses the insert result into an int, and
 * ExecuteReader wraps the reader in DataReaderWrap.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using RaldaZa.QD2013.Data.Common.Utils;

namespace RaldaZa.QD2013.Data.Core
{
    public class BaseSqliteDbDal : BaseFileDbDal<SqLiteDbHelper>
    {
        /// <summary>
        /// 数据库密码（派生类的构造函数可自行设置）
        /// </summary>
        protected string pwd;

        /// <summary>
        /// Null until DBpath is assigned, so the getter falls back to the path given to the
        /// constructor.
        /// </summary>
        private string _dbPath;

        public BaseSqliteDbDal()
        { }
        /// <summary>
        /// Stores the password in both the base field and pwd; Helper prefers pwd and uses the base
        /// value only while pwd is null.
        /// </summary>
        public BaseSqliteDbDal(string path, string pwd)
            : base(path, pwd)
        {
            this.pwd = pwd;
        }

        protected override SqLiteDbHelper NewDbHlper(string path, string pwd)
        {
            return new SqLiteDbHelper(path);
        }

        /// <summary>
        /// 数据库文件路径；未设置时为构造函数传入的路径。改路径后下次访问改连新库。
        /// </summary>
        public string DBpath
        {
            get { return _dbPath ?? _path; }
            set
            {
                _dbPath = value;
                // Clearing DbHelper makes the next Helper access call OpenDb again, and because
                // OpenDb caches by path, switching back to an earlier path reuses that path's
                // existing helper instead of creating one.
                DbHelper = null;
            }
        }

        /// <summary>
        /// 当前库的帮助类，首次使用时打开
        /// </summary>
        protected SqLiteDbHelper Helper
        {
            get
            {
                // With the parameterless constructor and no DBpath set, the path is null here, and
                // the path-keyed dictionary in OpenDb rejects a null key with
                // ArgumentNullException.
                if (DbHelper == null)
                    OpenDb(DBpath, pwd ?? _pwd);
                return DbHelper;
            }
        }

        #region 执行SQL

        /// <summary>
        /// 执行SQL语句，返回影响的记录数
        /// </summary>
        public int ExecuteSql(string sqlString, params SQLiteParameter[] parameters)
        {
            return Helper.ExecuteNonQuery(sqlString, parameters);
        }

        public int ExecuteNonQuery(string sqlString, params SQLiteParameter[] parameters)
        {
            return Helper.ExecuteNonQuery(sqlString, parameters);
        }

        public int ExecuteNonQuery(CommandType commandType, string sqlString, params SQLiteParameter[] parameters)
        {
            return Helper.ExecuteNonQuery(sqlString, parameters);
        }

        /// <summary>
        /// 执行插入语句，返回新行的 rowid
        /// </summary>
        public int ExecuteNonQueryAndSelectLastId(string sqlString, params SQLiteParameter[] parameters)
        {
            // int.Parse throws FormatException when the helper's result is not a whole number and
            // OverflowException for a rowid above Int32.MaxValue, such as 2147483648.
            return int.Parse(Helper.ExecuteInsertQuery(sqlString, parameters));
        }

        /// <summary>
        /// 在一个事务中执行多条SQL语句，返回影响的记录总数
        /// </summary>
        public int ExecuteSqlTran(List<string> sqlStringList)
        {
            // The list is passed with a null parameter set, so each statement must carry its
            // values inline.
            return Helper.ExecuteNonQuery(sqlStringList, null);
        }

        /// <summary>
        /// 执行一条计算查询结果语句，返回查询结果；空值（DBNull）返回 null
        /// </summary>
        public object GetSingle(string sqlString, params SQLiteParameter[] parameters)
        {
            object obj = Helper.ExecuteScalar(sqlString, parameters);
            return obj == DBNull.Value ? null : obj;
        }

        public object ExecuteScalar(string sqlString, params SQLiteParameter[] parameters)
        {
            // Unlike GetSingle, this returns DBNull.Value unchanged for a NULL result.
            return Helper.ExecuteScalar(sqlString, parameters);
        }

        public object ExecuteScalar(CommandType commandType, string sqlString, params SQLiteParameter[] parameters)
        {
            return Helper.ExecuteScalar(sqlString, parameters);
        }

        #endregion

        #region 查询

        public DataSet ExecSqlReturnDataSet(string sqlString, params SQLiteParameter[] parameters)
        {
            return Helper.ExecuteDataSet(sqlString, "ds", parameters);
        }

        /// <summary>
        /// 查询（条件已拼入语句）
        /// </summary>
        public DataSet SecondQueryDataSet(string sqlString)
        {
            return Helper.ExecuteDataSet(sqlString, "ds");
        }

        public DataSet ExecuteQuery(string sqlString, params SQLiteParameter[] parameters)
        {
            return Helper.ExecuteDataSet(sqlString, "ds", parameters);
        }

        public DataTable ExecuteDataTable(string sqlString, params SQLiteParameter[] parameters)
        {
            return Helper.ExecuteDataTable(sqlString, parameters);
        }

        public DataTable ExecuteDataTable(CommandType commandType, string sqlString, params SQLiteParameter[] parameters)
        {
            return Helper.ExecuteDataTable(sqlString, parameters);
        }

        public DataTable GetData(CommandType commandType, string sqlString, params SQLiteParameter[] parameters)
        {
            return Helper.ExecuteDataTable(sqlString, parameters);
        }

        /// <summary>
        /// 逐行读取；用完须释放
        /// </summary>
        public DataReaderWrap ExecuteReader(CommandType commandType, string sqlString, params SQLiteParameter[] parameters)
        {
            return new DataReaderWrap(Helper.ExecuteReader(sqlString, parameters));
        }

        #endregion
    }
}

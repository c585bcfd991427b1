/*
 * Writes report data into an SQLite database file. Statements can be queued and later run one at a
 * time by Plush, run immediately, or assembled as a single row through SetTableName, AddValue and
 * ExecNonQuery, which bind the values as parameters. Each execution opens its own connection to
 * DbFile through GetConnection and releases it afterwards; the connection opened in the
 * constructor is only held until Dispose. Failures to connect are shown in a message box rather
 * than thrown.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Linq;
using System.Data.SQLite;

namespace RaldaZa.QD2013.Report.GenerateData
{
    /// <summary>
    /// 数据写类
    /// </summary>
    public class BatchAdodbWrite : SqlSegmentBuilder, IBatchAdodbWrite, IDisposable
    {
        /// <summary>
        /// Statements queued by ClearTable, which Plush runs in order.
        /// </summary>
        readonly List<string> _sqlList;
        private readonly string _dbfile;
        /// <summary>
        /// 数据库文件路径
        /// </summary>
        public string DbFile { get { return _dbfile; } }

        /// <summary>
        /// 数据库连接
        /// </summary>
        private SQLiteConnection _dbConnection=null;
        string GetConStrByDbFile(string path)
        {
            return string.Format("Data Source={0};Version=3", path);
        }
        /// <summary>
        /// 连接数据库 
        /// </summary>
        /// <param name="path">数据库路径</param>
        /// <returns></returns>
        SQLiteConnection GetConnection(string path)
        {
            // Returns the connection whether or not Open succeeded. On failure, the exception's
            // message and source are shown, and the caller gets an unopened connection, or null if
            // the constructor itself threw.
            SQLiteConnection con = null;
            try
            {
                var conStr = GetConStrByDbFile(path);
                con = new SQLiteConnection(conStr);
                con.Open();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message + "\r\n" + ex.Source);
            }
            return con;
        }
        #region 公共
        public BatchAdodbWrite(string dbfile)
        {
            _dbfile = dbfile;
            // The query methods never use this connection; each opens its own.
            _dbConnection = GetConnection(dbfile);

            _sqlList = new List<string>();
        }
        #endregion

        #region 表格

        public void ClearTable(string tableName)
        {
            // The statement is only queued, so nothing is deleted until Plush runs. The table name
            // goes into the SQL text unquoted.
            _sqlList.Add(string.Format("Delete  From {0}", tableName));
        }

        public DataTable GetTable(string tableName)
        {
            return ExecuteDataTable(_dbfile, string.Format("SELECT * FROM {0}", tableName));
        }

        public HashSet<string> GetTableColomuns(string tableName)
        {
            var result=new HashSet<string>();
            // Single quotes in the name are doubled so it fits inside the quoted literal; a null
            // name becomes empty and matches no table.
            var sql=string.Format("select * from sqlite_master where type='table' and name='{0}'",(tableName ?? "").Replace("'", "''") );
            var table=ExecuteDataTable(_dbfile, sql); 
            if (table.Rows.Count>0)
            {
               // The CREATE statement that SQLite stored for the table is passed to GetSqlSegment,
               // and its set is returned; AddFields treats that set as the existing column names.
               // A missing table yields an empty set.
               return SqlSegmentBuilder.GetSqlSegment(table.Rows[0]["sql"].ToString());
            }
            return result;
        }

        /// <summary>
        /// 删除多个表格
        /// </summary>
        /// <param name="tables">以逗号分隔</param>
        public void ClearTables(string tables)
        {
            if (String.IsNullOrEmpty(tables))
            {
                return;
            }
            // Names are used exactly as split, without trimming, so "a, b" queues "a" and " b".
            IList<string> list = tables.Split(',');
            if (list.Count == 0)
            {
                return;
            }
            foreach (string item in list)
            {
                ClearTable(item);
            }
        }
        #endregion

        #region 进入记录
        public void Add()
        {
        }

        public void Plush()
        {
            // Each statement runs on its own connection, with no shared transaction. If one
            // throws, the loop stops, earlier statements stay applied and the queue is not
            // cleared.
            foreach (string str in _sqlList)
            {
                DoPost(str);
            }
            _sqlList.Clear();
        }

        public void Post(string tablename)
        {
        }

        /// <summary>
        /// 清空待执行的语句
        /// </summary>
        public void Cancel()
        {
            _sqlList.Clear();
        }
        #endregion

        #region  获取某字段的最大值
        /// <summary>
        /// 获取某字段的最大值
        /// </summary>
        /// <param name="tbName">表名</param>
        /// <param name="idFieldName">字段名</param>
        /// <returns></returns>
        public int GetMaxId(string tbName, string idFieldName)
        {
            // For example, ids 3 and 7 give 7. An empty table makes MAX return NULL, and that case
            // returns 1.
            string sql = string.Format("SELECT MAX({0}) AS maxId FROM {1}", idFieldName, tbName);
            var result = ExecuteScalar(_dbfile, sql);
            if (result != null && result != DBNull.Value)
            {
                return Convert.ToInt32(result);     
            }
            else
            {
                return 1;
            }
        }
        #endregion
        #region  执行 写
        public void DoPost(string sql)
        {
            ExecuteNonQuery(_dbfile, sql);
        }
        #endregion
        #region Excute语句 公共方法

        /// <summary>
        /// 执行sql语句
        /// </summary>
        /// <param name="filePath">数据库文件路径</param>
        /// <param name="sqlList">sql语句</param>
        /// <returns></returns>
        public bool ExecuteNonQuery(string filePath, IEnumerable<string> sqlList)
        {
            // All statements share one connection and one transaction. The first failure rolls
            // back every earlier statement, and the method returns false instead of throwing.
            using (var conn=GetConnection(filePath))
            {
                var tran = conn.BeginTransaction();

                try
                {
                    foreach (var sql in sqlList)
                    {
                        using (var command = new SQLiteCommand(sql, conn, tran))
                        {
                            command.ExecuteNonQuery();
                        }
                    }
                    tran.Commit();
                    return true;
                }
                catch (System.Exception)
                {
                    tran.Rollback();
                    return false;
                }
                
            }
        }
        /// <summary>
        /// 执行sql语句
        /// </summary>
        /// <param name="filePath">数据库文件路径</param>
        /// <param name="sql">sql语句</param>
        /// <returns></returns>
        protected bool ExecuteNonQuery(string filePath, string sql)
        {
            using (var conn = GetConnection(filePath))
            using (var command = new SQLiteCommand(sql, conn))
            {
                // Returns true only when exactly one row changed, so a DELETE of many rows returns
                // false; DoPost ignores the value.
                return command.ExecuteNonQuery()==1;
            }
        }


        /// <summary>
        /// 执行sql语句并返回查询值
        /// </summary>
        /// <param name="filePath">数据库文件路径</param>
        /// <param name="sql">sql语句</param>
        /// <returns></returns>
        public object ExecuteScalar(string filePath, string sql)
        {
            using (var conn = GetConnection(filePath))
            using (var command = new SQLiteCommand(sql, conn))
            {
                return command.ExecuteScalar();
            }
        }
        /// <summary>
        /// 表是否存在
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="table"></param>
        /// <returns></returns>
        public bool TableExists(string filePath, string table)
        {
            var dt = ExecuteDataTable(filePath, string.Format("SELECT COUNT(name) AS Num FROM sqlite_master WHERE type='table' AND name='{0}'",(table ?? "").Replace("'", "''")));
            if (dt==null||dt.Rows.Count==0)
            {
                return false;
            }
            // DataRow lookup by column name is case-insensitive, so NUM reads the Num alias.
            var num = Convert.ToInt32(dt.Rows[0]["NUM"]);
            return num > 0;
        }
        /// <summary>
        /// 返回符合条件的数据库查询结果集
        /// </summary>
        /// <param name="filePath">数据库文件路径</param>
        /// <param name="sql">sql语句</param>
        /// <returns></returns>
        protected DataTable ExecuteDataTable(string filePath, string sql)
        {
            using (var conn = GetConnection(filePath))
            using (var command = new SQLiteCommand(sql, conn))
            using (var result = command.ExecuteReader())
            {
                DataTable dt = new DataTable();
                dt.Load(result, LoadOption.OverwriteChanges, null);
                return dt;
            }
        }

        public void AddFields(string tableName, IEnumerable<NField> fields)
        {
           var columns = GetTableColomuns(tableName);
           // Only fields whose Name is not already among the table's columns are added. Type is
           // placed verbatim after the name, and Defvalue is not used.
           var adds= fields.Where(f=> !columns.Contains(f.Name)).ToList();
           if (adds.Count==0)
           {
               return ;
           }


           var builder=new StringBuilder();
           foreach (var field in adds)
           {
               // For example, fields "x int" and "y text" on table t give " alter table t add x
               // int; alter table t add y text;", passed as a single command text.
               builder.AppendFormat(" alter table {0} add {1} {2};",tableName,field.Name,field.Type);
              
           }
           try
           {
               ExecuteNonQuery(_dbfile, builder.ToString());
           }
           catch(Exception ex)
           {
               System.Windows.Forms.MessageBox.Show(ex.Message + "\r\n" + ex.Source);
           }
        }

        #endregion

        #region IDisposable 成员

        public void Dispose()
        {
            try
            {
                
                // Only the constructor's connection is closed here; per-call connections have
                // already been disposed by their using blocks.
                _dbConnection.Close();
                _dbConnection.Dispose();
                _dbConnection = null;
            }
            catch(Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message + "\r\n" + ex.Source);
            }
            GC.SuppressFinalize(this);
        }

        #endregion


        #region IBatchAdodbWrite 成员


        public bool IsExistTable(string tablename)
        {
            return TableExists(_dbfile, tablename);
        }

        /// <summary>
        /// 设置下一条记录写入的表，并清空已加入的字段值
        /// </summary>
        public void SetTableName(string tableName)
        {
            _rowTableName = tableName;
            _rowValues.Clear();
        }

        /// <summary>
        /// 加入当前记录的一个字段值（null 写为 NULL）
        /// </summary>
        public void AddValue(string name, object value)
        {
            _rowValues[name] = value ?? DBNull.Value;
        }

        /// <summary>
        /// 把 SetTableName 之后加入的字段值作为一条记录立即写入该表（值以参数传入），然后清空字段值；
        /// 没有字段值时不写。返回是否写入了一条记录。
        /// </summary>
        public bool ExecNonQuery()
        {
            if (_rowValues.Count == 0)
            {
                return false;
            }
            var columns = new List<string>();
            var names = new List<string>();
            using (var conn = GetConnection(_dbfile))
            using (var command = new SQLiteCommand(conn))
            {
                foreach (var pair in _rowValues)
                {
                    // For example, SetTableName("FM"), AddValue("fl_id", 5) and AddValue("bh",
                    // "A") produce INSERT INTO `FM` (`fl_id`, `bh`) VALUES (@p0, @p1), with 5 and
                    // "A" bound.
                    string parameterName = "@p" + names.Count;
                    columns.Add("`" + pair.Key + "`");
                    names.Add(parameterName);
                    command.Parameters.AddWithValue(parameterName, pair.Value);
                }
                command.CommandText = string.Format("INSERT INTO `{0}` ({1}) VALUES ({2})", _rowTableName,
                    string.Join(", ", columns), string.Join(", ", names));
                // The values are cleared before the insert executes, so a failed insert does not
                // leave them behind for the next row.
                _rowValues.Clear();
                return command.ExecuteNonQuery() == 1;
            }
        }

        /// <summary>
        /// SetTableName/AddValue 收集的当前记录
        /// </summary>
        private string _rowTableName;
        /// <summary>
        /// Keyed by column name, so adding the same name twice keeps only the last value.
        /// </summary>
        private readonly Dictionary<string, object> _rowValues = new Dictionary<string, object>();
        #endregion
    }

    /// <summary>
    /// Column description consumed by AddFields: name and SQL type.
    /// </summary>
    public class NField
    {
        public string Name { get; set; }

        public string Type { get; set; }

        public object Defvalue { get; set; }
    }
}

/*
 * Runs SQL over OleDb through methods that mostly open a connection of their own, run one command
 * (non-query, scalar, data reader or adapter fill) and dispose the connection before returning.
 * The reader methods leave closing to the caller. The only state shared between calls is the
 * connection string given to the constructor, and a few methods take a connection or connection
 * string per call instead. Parameterized overloads all go through PrepareCommand, then clear the
 * command's Parameters so the caller's parameter objects are released. The batch methods run every
 * statement on one connection and transaction and commit only after the last statement succeeds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;

namespace RaldaZa.Framework.Core.DB
{
    public class OleDbHelper
    {
        /// <summary>
        /// Set once by the constructor and used by every method except ExecuteSqlOnAnotherDb, the
        /// QueryTable overloads and the ExecuteReader overload that takes a connection.
        /// </summary>
        private readonly string _connectionString;

        #region Constructor

        public OleDbHelper(string constr)
        {
            _connectionString = constr;
        }

        #endregion

        #region Public methods

        public int GetMaxId(string fieldName, string tableName)
        {
            // The query is built by concatenation, e.g. ("Id", "News") gives "select max(Id) from
            // News". On an empty table GetSingle returns null and Convert.ToInt32(null) gives 0.
            return
                Convert.ToInt32(GetSingle("select max(" + fieldName + ")" + " from " + tableName));
        }

        public bool Exists(string strSql)
        {
            // A null or DBNull scalar becomes null in GetSingle and then 0 here, so the result is
            // false. A scalar that Convert.ToInt32 cannot convert throws instead of returning
            // false.
            return Convert.ToInt32(GetSingle(strSql)) > 0;
        }

        public bool Exists(string strSql, params OleDbParameter[] cmdParms)
        {
            return Convert.ToInt32(GetSingle(strSql, cmdParms)) > 0;
        }

        /// <summary>
        /// Returns ExecuteNonQuery's count of affected rows. For statements that are not updates,
        /// inserts or deletes, that count is -1.
        /// </summary>
        public int ExecuteSql(string sqlString)
        {
            using (var conn = new OleDbConnection(_connectionString))
            {
                using (var cmd = new OleDbCommand(sqlString, conn))
                {
                    conn.Open();
                    return cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Same as ExecuteSql(string), but it connects with the caller's connection string and
        /// ignores the one held by this instance.
        /// </summary>
        public int ExecuteSqlOnAnotherDb(string connectionString, string sqlString)
        {
            using (var conn = new OleDbConnection(connectionString))
            {
                using (var cmd = new OleDbCommand(sqlString, conn))
                {
                    conn.Open();
                    return cmd.ExecuteNonQuery();
                }
            }
        }

        public void ExecuteSqlTran(IEnumerable<string> sqlStringList)
        {
            using (var conn = new OleDbConnection(_connectionString))
            {
                conn.Open();
                using (OleDbTransaction trans = conn.BeginTransaction())
                {
                    using (var cmd = new OleDbCommand { Transaction = trans, Connection = conn })
                    {
                        // Statements run in enumeration order on one command bound to the
                        // transaction. If one throws, Commit is never reached, and disposing the
                        // uncommitted transaction rolls back the earlier statements.
                        foreach (string item in sqlStringList)
                        {
                            cmd.CommandText = item;
                            cmd.ExecuteNonQuery();
                        }
                        trans.Commit();
                    }
                }
            }
        }

        public int ExecuteSql(string sqlString, string content)
        {
            using (var conn = new OleDbConnection(_connectionString))
            {
                var cmd = new OleDbCommand(sqlString, conn);
                // OleDb binds parameters by position, so this value fills the first placeholder in
                // sqlString whatever that placeholder is named.
                System.Data.OleDb.OleDbParameter myParameter = new OleDbParameter("@content", OleDbType.VarChar);
                myParameter.Value = content;
                cmd.Parameters.Add(myParameter);
                conn.Open();
                int rows = cmd.ExecuteNonQuery();
                return rows;
            }
        }

        public int ExecuteSqlInsertImg(string strSql, byte[] fs)
        {
            using (var conn = new OleDbConnection(_connectionString))
            {
                var cmd = new OleDbCommand(strSql, conn);
                // Binds the byte array positionally, like ExecuteSql(string, string), as a binary
                // value for the first placeholder.
                System.Data.OleDb.OleDbParameter myParameter = new OleDbParameter("@fs", OleDbType.Binary);
                myParameter.Value = fs;
                cmd.Parameters.Add(myParameter);
                conn.Open();
                int rows = cmd.ExecuteNonQuery();
                return rows;
            }
        }

        public object GetSingle(string sqlString)
        {
            using (var conn = new OleDbConnection(_connectionString))
            {
                using (var cmd = new OleDbCommand(sqlString, conn))
                {
                    conn.Open();
                    try
                    {
                        // ExecuteScalar gives the first column of the first row. Both "no rows"
                        // and a database NULL are reported to the caller as null.
                        object obj = cmd.ExecuteScalar();
                        if ((Object.Equals(obj, null)) || (Object.Equals(obj, DBNull.Value)))
                        {
                            return null;
                        }
                        return obj;
                    }
                    catch (OleDbException e)
                    {
                        conn.Close();
                        // Callers receive a plain Exception carrying only the provider's message,
                        // not an OleDbException.
                        throw new Exception(e.Message);
                    }
                }
            }
        }

        /// <summary>
        /// The caller owns the connection. It must be closed on entry, because Open on an open
        /// connection throws, and the caller closes the reader and the connection afterwards.
        /// </summary>
        public OleDbDataReader ExecuteReader(OleDbConnection connection, string strSql)
        {
            OleDbConnection conn = connection;
            var cmd = new OleDbCommand(strSql, conn);
            conn.Open();
            OleDbDataReader myReader = cmd.ExecuteReader();
            return myReader;
        }

        public DataSet Query(string sqlString)
        {
            using (var conn = new OleDbConnection(_connectionString))
            {
                // The adapter writes the result into a table named "ds", so it is reachable as
                // ds.Tables["ds"] or ds.Tables[0].
                var ds = new DataSet { Locale = System.Globalization.CultureInfo.InvariantCulture };
                try
                {
                    conn.Open();

                    (new OleDbDataAdapter(sqlString, conn)).Fill(ds, "ds");
                }
                catch (OleDbException ex)
                {
                    throw new Exception(ex.Message);
                }
                return ds;
            }
        }

        public DataTable QueryTable(string connString, string sqlString)
        {
            using (var conn = new OleDbConnection(connString))
            {
                var ds = new DataSet { Locale = System.Globalization.CultureInfo.InvariantCulture };
                try
                {
                    conn.Open();

                    (new OleDbDataAdapter(sqlString, conn)).Fill(ds, "ds");
                }
                catch (OleDbException ex)
                {
                    throw new Exception(ex.Message);
                }
                // Returns the single table that Fill created under the name "ds".
                return ds.Tables[0];
            }
        }

        /// <summary>
        /// 查询Access数据库,并返回DataTable
        /// </summary>
        /// <param name="dbFileName">Access数据库文件路径</param>
        /// <param name="pwd">数据库密码</param>
        /// <param name="sqlString">查询的sql语句</param>
        /// <returns></returns>
        public DataTable QueryTable(string dbFileName, string pwd, string sqlString)
        {
            // For example, dbFileName "data.mdb" gives "Provider=Microsoft.Jet.OLEDB.4.0;Data
            // Source=data.mdb;Jet OLEDB:DataBase Password =" followed by pwd.
            string connString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + dbFileName
                + ";Jet OLEDB:DataBase Password =" + pwd;
            return QueryTable(connString, sqlString);
        }

        /// <summary>
        /// 执行MrSql语句 - OleDbHelper
        /// </summary>
        public int ExecuteSql(string sqlString, params OleDbParameter[] cmdParms)
        {
            using (var conn = new OleDbConnection(_connectionString))
            {
                var cmd = new OleDbCommand { Connection = conn };
                PrepareCommand(cmd, conn, null, sqlString, cmdParms);
                int rows = cmd.ExecuteNonQuery();
                // Clearing detaches the caller's OleDbParameter objects. A parameter still in one
                // command's collection cannot be added to another, so without this the same
                // objects could not be passed again.
                cmd.Parameters.Clear();
                return rows;
            }
        }

        /// <summary>
        /// 执行多条Mr语句，实现数据库事务。 - OleDbHelper
        /// </summary>
        public void ExecuteSqlTran(Hashtable sqlStringList)
        {
            // Each entry's key is the SQL text and its value is that statement's OleDbParameter[]
            // or null. Because keys are unique, the same SQL text cannot appear twice, and a
            // Hashtable enumerates in no guaranteed order, so statements must not depend on
            // running in insertion order.
            using (var conn = new OleDbConnection(_connectionString))
            {
                conn.Open();
                using (OleDbTransaction trans = conn.BeginTransaction())
                {
                    using (var cmd = new OleDbCommand { Transaction = trans, Connection = conn })
                    {
                        try
                        {
                            foreach (DictionaryEntry item in sqlStringList)
                            {
                                string cmdText = item.Key.ToString();
                                // A value that is not an OleDbParameter[] throws
                                // InvalidCastException. That escapes the catch below, and
                                // disposing the uncommitted transaction still undoes any earlier
                                // statements.
                                var cmdParms = (OleDbParameter[])item.Value;
                                // The connection is already open, so PrepareCommand only rebinds
                                // text, transaction and parameters on the shared command.
                                PrepareCommand(cmd, conn, trans, cmdText, cmdParms);
                                cmd.ExecuteNonQuery();
                                cmd.Parameters.Clear();
                            }
                            trans.Commit();
                        }
                        catch (OleDbException)
                        {
                            // Only an OleDbException is caught here. After rollback it is
                            // rethrown to the caller.
                            trans.Rollback();
                            throw;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 获取数据库单值 - OleDbHelper
        /// </summary>
        public object GetSingle(string sqlString, params OleDbParameter[] cmdParms)
        {
            using (var conn = new OleDbConnection(_connectionString))
            {
                using (var cmd = new OleDbCommand())
                {
                    try
                    {
                        // PrepareCommand opens the connection, since a new connection is never
                        // open at this point.
                        PrepareCommand(cmd, conn, null, sqlString, cmdParms);
                        object obj = cmd.ExecuteScalar();
                        cmd.Parameters.Clear();
                        if ((Object.Equals(obj, null)) || (Object.Equals(obj, DBNull.Value)))
                        {
                            return null;
                        }
                        return obj;
                    }
                    catch (OleDbException e)
                    {
                        conn.Close();
                        throw e;
                    }
                }
            }
        }

        public OleDbDataReader ExecuteReader(string sqlString, params OleDbParameter[] cmdParms)
        {
            OleDbConnection conn = new OleDbConnection(_connectionString);
            var cmd = new OleDbCommand();
            try
            {
                PrepareCommand(cmd, conn, null, sqlString, cmdParms);
                // With CloseConnection, disposing the returned reader also closes the connection,
                // which is why the connection is not in a using block here. The caller must
                // dispose the reader.
                OleDbDataReader myReader = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                cmd.Parameters.Clear();
                return myReader;
            }
            catch (OleDbException e)
            {
                conn.Close();
                throw e;
            }
        }

        public DataSet Query(string sqlString, params OleDbParameter[] cmdParms)
        {
            using (var conn = new OleDbConnection(_connectionString))
            {
                var cmd = new OleDbCommand();
                // The connection is opened here, so Fill leaves it open, and the using block
                // closes it afterwards.
                PrepareCommand(cmd, conn, null, sqlString, cmdParms);
                using (var da = new OleDbDataAdapter(cmd))
                {
                    var ds = new DataSet { Locale = System.Globalization.CultureInfo.InvariantCulture };
                    try
                    {
                        da.Fill(ds, "ds");
                        cmd.Parameters.Clear();
                    }
                    catch (OleDbException ex)
                    {
                        throw new Exception(ex.Message);
                    }
                    return ds;
                }
            }
        }

        #endregion

        #region 私有方法

        /// <summary>
        /// Opens the connection only when it is not already Open, which lets the batch method call
        /// this repeatedly on one connection. A null cmdParms adds nothing. Parameters are added in
        /// array order, and that order is the positional binding order OleDb uses.
        /// </summary>
        private void PrepareCommand(OleDbCommand cmd, OleDbConnection conn, OleDbTransaction trans, string cmdText, OleDbParameter[] cmdParms)
        {
            if (conn.State != ConnectionState.Open)
                conn.Open();
            cmd.Connection = conn;
            cmd.CommandText = cmdText;
            cmd.CommandType = CommandType.Text;
            if (trans != null)
                cmd.Transaction = trans;

            if (cmdParms == null) return;
            foreach (OleDbParameter parm in cmdParms)
                cmd.Parameters.Add(parm);
        }

        #endregion

    }
}

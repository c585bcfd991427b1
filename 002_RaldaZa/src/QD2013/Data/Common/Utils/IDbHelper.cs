/*
 * Contract for a database helper: it runs commands with or without parameters, runs a batch of
 * commands with their parameter arrays, queries a DataSet or a single value, and closes.
 */
using System.Collections.Generic;
using System.Data;

namespace RaldaZa.QD2013.Data.Common.Utils
{
    /// <summary>
    /// 数据库帮助接口
    /// </summary>
    public interface IDbHelper
    {
        int ExecuteNonQuery(string sqlStr, IDataParameter[] parameters);

        int ExecuteNonQuery(string sqlStr);

        int ExecuteNonQuery(IList<string> query, IList<IDataParameter[]> parameters);

        DataSet ExecuteDataSet(string sqlStr, string tableName);

        object ExecuteScalar(string sqlStr);

        void Close();
    }
}

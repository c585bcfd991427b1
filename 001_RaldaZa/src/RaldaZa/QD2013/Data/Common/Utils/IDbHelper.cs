/*
 * Abstraction over a database connection: run commands with or without parameters or as a batch,
 * fill a named DataSet table, read one scalar, and close.
 */
using System.Collections.Generic;
using System.Data;

namespace RaldaZa.QD2013.Data.Common.Utils
{
    public interface IDbHelper
    {
        int  ExecuteNonQuery(string sqlStr, IDataParameter[] parameters);

        int ExecuteNonQuery(string sqlStr);

        int ExecuteNonQuery(IList<string> query, IList<IDataParameter[]> parameters);

        DataSet ExecuteDataSet(string sqlStr, string tableName);

        object ExecuteScalar(string sqlStr);

        void Close();
    }
}

/*
 * Static helpers that run SQL text against an OLE DB data source and return a row count, a single
 * value, a data reader or a filled DataSet. Each operation has overloads that take a connection
 * string, an existing connection or a transaction, each with or without parameters. Many overloads
 * go through PrepareCommand, which opens a closed connection, binds the transaction and
 * parameters, and reports through an out flag whether it did the opening, so the caller knows
 * whether to close. Connection-string overloads create their own connection and close or dispose
 * it, or for readers leave its closing to the reader; connection and transaction overloads leave
 * the connection with the caller.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;

namespace RaldaZa.Framework.Core.DB
{
    public class AccessHelper
    {
        /// <summary>
        /// Says who closes the connection behind a returned reader: Internal means the helper
        /// created it, so its life is tied to the reader; External means the caller supplied it and
        /// keeps it.
        /// </summary>
        private enum OleDbConnectionOwnership
        {
            Internal,
            External
        }

        /// <summary>
        /// Private so the class cannot be instantiated; every member is static.
        /// </summary>
        private AccessHelper()
        {
        }

        /// <summary>
        /// Binds the connection, text, optional transaction and parameters to command.
        /// mustCloseConnection is true only when this call opened the connection, so a caller
        /// closes only what was opened here and never a connection it already had open. connection
        /// must not be null; only command and commandText are checked.
        /// </summary>
        private static void PrepareCommand(OleDbCommand command, OleDbConnection connection, OleDbTransaction transaction, string commandText, OleDbParameter[] commandParameters, out bool mustCloseConnection)
        {
            if (command == null) throw new ArgumentNullException("command");
            if (commandText == null || commandText.Length == 0) throw new ArgumentNullException("commandText"); //检查连接状态
            if (connection.State != ConnectionState.Open)
            {
                // A connection freshly built from a connection string is Closed, so for those
                // overloads the flag always comes back true.
                mustCloseConnection = true;
                connection.Open();
            }
            else
            {
                mustCloseConnection = false;

            }

            command.Connection = connection;
            command.CommandText = commandText; //绑定事务
            if (transaction != null)
            {
                // A committed or rolled-back OleDbTransaction has a null Connection, so a finished
                // transaction is rejected here before the command could run outside it.
                if (transaction.Connection == null) throw new ArgumentException("The transaction was rollbacked  or commited, please provide an open transaction.", "transaction");
                command.Transaction = transaction;
            } //绑定参数
            if (commandParameters != null)
            {
                AttachParameters(command, commandParameters);
            }
            return;
        }

        /// <summary>
        /// Adds the parameters in array order. OLE DB text commands bind parameters by position to
        /// ? placeholders, not by name, so the array order must match the placeholder order in
        /// commandText.
        /// </summary>
        private static void AttachParameters(OleDbCommand command, OleDbParameter[] commandParameters)
        {
            foreach (OleDbParameter p in commandParameters)
            {
                // An Input or InputOutput parameter whose Value is null would carry no value, so
                // DBNull is set to send a database NULL.
                if ((p.Direction == ParameterDirection.InputOutput || p.Direction == ParameterDirection.Input) && p.Value == null)
                {
                    p.Value = DBNull.Value;
                }
                // A parameter object can belong to only one parameter collection at a time, which
                // is why callers clear the command's parameters after running it.
                command.Parameters.Add(p);
            }
        }

        /// <summary>
        /// Runs commandText without parameters on a connection it opens itself and returns the row
        /// count the provider reports for UPDATE, INSERT and DELETE. The using block disposes the
        /// connection even if execution throws.
        /// </summary>
        public static int ExecuteNonQuery(string connectionstring, string commandText)
        {
            using (OleDbConnection cn = new OleDbConnection(connectionstring))
            {
                cn.Open();
                OleDbCommand cmd = cn.CreateCommand();
                cmd.CommandText = commandText;
                int val = cmd.ExecuteNonQuery();
                cn.Close();
                return val;
            }
        }

        /// <summary>
        /// PrepareCommand opens the new connection, and the end of the using block disposes and so
        /// closes it.
        /// </summary>
        public static int ExecuteNonQuery(string connectionString, string commandText, params OleDbParameter[] commandParameters)
        {
            OleDbCommand cmd = new OleDbCommand();
            using (OleDbConnection cn = new OleDbConnection(connectionString))
            {
                bool mustC;
                // Clearing after execution detaches the caller's parameter objects so the same
                // array can be passed to another command.
                PrepareCommand(cmd, cn, null, commandText, commandParameters, out mustC); int val = cmd.ExecuteNonQuery(); cmd.Parameters.Clear(); return val;
            }
        }

        /// <summary>
        /// mustC is not used, so a caller's connection that PrepareCommand opened stays open after
        /// the call; closing it is up to the caller.
        /// </summary>
        public static int ExecuteNonQuery(OleDbConnection connection, string commandText)
        {
            OleDbParameter[] commandParameters = null;
            OleDbCommand cmd = new OleDbCommand(); bool mustC; PrepareCommand(cmd, connection, null, commandText, commandParameters, out mustC); int val = cmd.ExecuteNonQuery(); cmd.Parameters.Clear(); return val;
        }

        public static int ExecuteNonQuery(OleDbConnection connection, string commandText, params OleDbParameter[] commandParameters)
        {
            OleDbCommand cmd = new OleDbCommand(); bool mustC; PrepareCommand(cmd, connection, null, commandText, commandParameters, out mustC);
            int val = cmd.ExecuteNonQuery();
            cmd.Parameters.Clear();
            return val;
        }

        /// <summary>
        /// The connection comes from transaction.Connection, so the transaction must still be
        /// active, otherwise PrepareCommand throws ArgumentException. The command runs inside the
        /// transaction, which the caller commits or rolls back.
        /// </summary>
        public static int ExecuteNonQuery(OleDbTransaction transaction, string commandText)
        {
            OleDbParameter[] commandParameters = null;
            OleDbCommand cmd = new OleDbCommand();
            bool mustC;
            PrepareCommand(cmd, transaction.Connection, transaction, commandText, commandParameters, out mustC);
            int val = cmd.ExecuteNonQuery(); cmd.Parameters.Clear();
            return val;
        }

        public static int ExecuteNonQuery(OleDbTransaction transaction, string commandText, params OleDbParameter[] commandParameters)
        {
            OleDbCommand cmd = new OleDbCommand(); bool mustC; PrepareCommand(cmd, transaction.Connection, transaction, commandText, commandParameters, out mustC); int val = cmd.ExecuteNonQuery();
            cmd.Parameters.Clear();
            return val;
        }

        /// <summary>
        /// Returns the first column of the first row, or null when the query yields no rows. The
        /// connection is created here, so mustClose is true and it is closed before returning.
        /// </summary>
        public static object ExecuteScalar(string connectionString, string commandText)
        {
            OleDbParameter[] commandParameters = null;
            using (OleDbConnection cn = new OleDbConnection(connectionString))
            {
                OleDbCommand cmd = new OleDbCommand(); bool mustClose; PrepareCommand(cmd, cn, null, commandText, commandParameters, out mustClose); object val = cmd.ExecuteScalar(); cmd.Parameters.Clear(); if (mustClose) cn.Close(); return val;
            }
        }

        public static object ExecuteScalar(string connectionString, string commandText, params OleDbParameter[] commandParameters)
        {
            OleDbCommand cmd = new OleDbCommand();
            using (OleDbConnection cn = new OleDbConnection(connectionString))
            {
                bool mustClose;
                PrepareCommand(cmd, cn, null, commandText, commandParameters, out mustClose);
                object val = cmd.ExecuteScalar();
                cmd.Parameters.Clear();
                if (mustClose) cn.Close();
                return val;
            }
        }

        /// <summary>
        /// Closes the connection only if PrepareCommand opened it: one passed in open stays open,
        /// one passed in closed is closed again.
        /// </summary>
        public static object ExecuteScalar(OleDbConnection connection, string commandText)
        {
            OleDbParameter[] commandParameters = null;
            OleDbCommand cmd = new OleDbCommand(); bool mustClose; PrepareCommand(cmd, connection, null, commandText, commandParameters, out mustClose); object val = cmd.ExecuteScalar(); cmd.Parameters.Clear(); if (mustClose) connection.Close(); return val;
        }

        public static object ExecuteScalar(OleDbConnection connection, string commandText, params OleDbParameter[] commandParameters)
        {
            OleDbCommand cmd = new OleDbCommand();
            bool mustClose;
            PrepareCommand(cmd, connection, null, commandText, commandParameters, out mustClose);
            object val = cmd.ExecuteScalar();
            cmd.Parameters.Clear();
            if (mustClose) connection.Close();
            return val;
        }

        /// <summary>
        /// The connection belongs to the caller's transaction and is left open.
        /// </summary>
        public static object ExecuteScalar(OleDbTransaction transaction, string commandText)
        {
            OleDbParameter[] commandParameters = null;
            OleDbCommand cmd = new OleDbCommand();
            bool mustClose;
            PrepareCommand(cmd, transaction.Connection, transaction, commandText, commandParameters, out mustClose);
            object val = cmd.ExecuteScalar();
            cmd.Parameters.Clear();
            return val;
        }

        public static object ExecuteScalar(OleDbTransaction transaction, string commandText, params OleDbParameter[] commandParameters)
        {
            OleDbCommand cmd = new OleDbCommand();
            bool mustClose;
            PrepareCommand(cmd, transaction.Connection, transaction, commandText, commandParameters, out mustClose);
            object val = cmd.ExecuteScalar(); cmd.Parameters.Clear(); return val;
        }

        /// <summary>
        /// Shared by all public ExecuteReader overloads. The reader is returned still open, so the
        /// connection must stay open until the caller is done with it; connectionOwnership decides
        /// whether closing the reader also closes the connection.
        /// </summary>
        private static OleDbDataReader ExecuteReader(OleDbConnection connection, OleDbTransaction transaction, string commandText, OleDbParameter[] commandParameters, OleDbConnectionOwnership connectionOwnership)
        {
            if (connection == null) throw new ArgumentNullException("connection");
            bool mustCloseConnection = false;
            OleDbCommand cmd = new OleDbCommand();
            try
            {
                PrepareCommand(cmd, connection, transaction, commandText, commandParameters, out mustCloseConnection);
                // CloseConnection is used for Internal connections because nothing else holds the
                // helper's own connection once the reader is returned; with Default an External
                // connection outlives the reader. Parameters are cleared only when all are Input,
                // because Output, InputOutput and ReturnValue values arrive only after the reader
                // is closed and must stay attached for the caller to read. For example, one Input
                // and one Output parameter leave canClear false.
                OleDbDataReader reader; CommandBehavior cb = connectionOwnership == OleDbConnectionOwnership.External ? CommandBehavior.Default : CommandBehavior.CloseConnection; reader = cmd.ExecuteReader(cb); bool canClear = true; foreach (OleDbParameter commandParameter in cmd.Parameters)
                {
                    if (commandParameter.Direction != ParameterDirection.Input)
                        canClear = false;
                } if (canClear)
                {
                    cmd.Parameters.Clear();
                } return reader;
            }
            catch
            {
                // On failure the connection is closed only if this call opened it, so a connection
                // the caller had open stays open; throw then rethrows the original exception with
                // its stack trace.
                if (mustCloseConnection)
                {
                    connection.Close();
                } throw;
            }
        }

        /// <summary>
        /// The caller supplies the connection, so closing the reader leaves it open.
        /// </summary>
        public static OleDbDataReader ExecuteReader(OleDbConnection connection, string commandText)
        {
            OleDbParameter[] commandParameters = null;
            return ExecuteReader(connection, null, commandText, commandParameters, OleDbConnectionOwnership.External);
        }

        public static OleDbDataReader ExecuteReader(OleDbConnection connection, string commandText, params OleDbParameter[] commandParameters)
        {
            return ExecuteReader(connection, null, commandText, commandParameters, OleDbConnectionOwnership.External);
        }

        public static OleDbDataReader ExecuteReader(OleDbTransaction transaction, string commandText)
        {
            OleDbParameter[] commandParameters = null; return ExecuteReader(transaction.Connection, transaction, commandText, commandParameters, OleDbConnectionOwnership.External);
        }

        public static OleDbDataReader ExecuteReader(OleDbTransaction transaction, string commandText, params OleDbParameter[] commandParameters)
        {
            return ExecuteReader(transaction.Connection, transaction, commandText, commandParameters, OleDbConnectionOwnership.External);
        }

        /// <summary>
        /// The connection is created here but not closed here; Internal ownership makes closing the
        /// returned reader close it, so the caller must close or dispose the reader.
        /// </summary>
        public static OleDbDataReader ExecuteReader(string connectionString, string commandText)
        {
            OleDbParameter[] commandParameters = null;
            OleDbConnection cn = new OleDbConnection(connectionString);
            return ExecuteReader(cn, null, commandText, commandParameters, OleDbConnectionOwnership.Internal);
        }

        public static OleDbDataReader ExecuteReader(string connectionString, string commandText, params OleDbParameter[] commandParameters)
        {
            OleDbConnection cn = new OleDbConnection(connectionString);
            return ExecuteReader(cn, null, commandText, commandParameters, OleDbConnectionOwnership.Internal);
        }

        /// <summary>
        /// Opens its own connection and fills a new DataSet with one DataTable per result set; the
        /// finally block closes the connection even when Fill throws.
        /// </summary>
        public static DataSet ExecuteDataset(string connectionString, string commandText)
        {
            OleDbConnection cn = new OleDbConnection(connectionString);
            cn.Open();
            OleDbDataAdapter da = new OleDbDataAdapter(commandText, cn);
            DataSet ds = new DataSet();
            try
            {
                da.Fill(ds);
            }
            finally
            {
                cn.Close();
            }
            return ds;
        }

        /// <summary>
        /// Parameters go onto the adapter's SelectCommand, which the constructor built from
        /// commandText and cn, and are cleared in finally so they can be reused even after a failed
        /// fill.
        /// </summary>
        public static DataSet ExecuteDataset(string connectionString, string commandText, params OleDbParameter[] commandParameters)
        {
            OleDbConnection cn = new OleDbConnection(connectionString);
            cn.Open();
            OleDbDataAdapter da = new OleDbDataAdapter(commandText, cn);
            if (commandParameters != null) AttachParameters(da.SelectCommand, commandParameters);
            DataSet ds = new DataSet();
            try
            {
                da.Fill(ds);
            }
            finally
            {
                da.SelectCommand.Parameters.Clear();
                cn.Close();
            }
            return ds;
        }

        /// <summary>
        /// Fill opens the connection if it is closed and closes it again afterward; an already open
        /// connection is left open.
        /// </summary>
        public static DataSet ExecuteDataset(OleDbConnection connection, string commandText)
        {
            OleDbDataAdapter da = new OleDbDataAdapter(commandText, connection);
            DataSet ds = new DataSet();
            da.Fill(ds);
            return ds;
        }

        /// <summary>
        /// Same connection handling as the overload above; parameters are cleared from
        /// SelectCommand only after a fill that succeeds.
        /// </summary>
        public static DataSet ExecuteDataset(OleDbConnection connection, string commandText, params OleDbParameter[] commandParameters)
        {
            OleDbDataAdapter da = new OleDbDataAdapter(commandText, connection);
            if (commandParameters != null) AttachParameters(da.SelectCommand, commandParameters);
            DataSet ds = new DataSet();
            da.Fill(ds);
            da.SelectCommand.Parameters.Clear();
            return ds;
        }

        /// <summary>
        /// Builds the command through PrepareCommand so it carries the transaction, which an OleDb
        /// command run on a connection with a pending transaction must do. The adapter uses this
        /// command as its SelectCommand, and the connection stays open for the transaction.
        /// </summary>
        public static DataSet ExecuteDataset(OleDbTransaction transaction, string commandText)
        {
            OleDbParameter[] commandParameters = null;
            OleDbCommand cmd = new OleDbCommand(); bool mustClose; PrepareCommand(cmd, transaction.Connection, transaction, commandText, commandParameters, out mustClose); OleDbDataAdapter da = new OleDbDataAdapter(cmd); DataSet ds = new DataSet(); da.Fill(ds); return ds;
        }

        /// <summary>
        /// Parameters are bound through PrepareCommand and stay attached to the command after the
        /// fill.
        /// </summary>
        public static DataSet ExecuteDataset(OleDbTransaction transaction, string commandText, params OleDbParameter[] commandParameters)
        {
            OleDbCommand cmd = new OleDbCommand(); bool mustClose; PrepareCommand(cmd, transaction.Connection, transaction, commandText, commandParameters, out mustClose); OleDbDataAdapter da = new OleDbDataAdapter(cmd); DataSet ds = new DataSet(); da.Fill(ds); return ds;
        }
    }
}

// Stand-in for Microsoft's Data Access Application Block (Microsoft.ApplicationBlocks.Data.SqlHelper): runs a
// command on SQL Server through System.Data.SqlClient, the connection opened for the call and closed after it.
using System.Data;
using System.Data.SqlClient;

namespace Microsoft.ApplicationBlocks.Data
{
    public sealed class SqlHelper
    {
        private SqlHelper() { }

        public static DataSet ExecuteDataset(string connectionString, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            // A null or empty connectionString is not checked first. The library's SqlHelper
            // throws ArgumentNullException for it; here the call fails only when the connection
            // opens.
            using (var connection = new SqlConnection(connectionString))
                return ExecuteDataset(connection, commandType, commandText, commandParameters);
        }

        public static DataSet ExecuteDataset(SqlConnection connection, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            using (var command = PrepareCommand(connection, commandType, commandText, commandParameters))
            using (var adapter = new SqlDataAdapter(command))
            {
                var dataSet = new DataSet();
                adapter.Fill(dataSet);
                command.Parameters.Clear();
                return dataSet;
            }
        }

        public static int ExecuteNonQuery(string connectionString, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            using (var connection = new SqlConnection(connectionString))
            {
                connection.Open();
                return ExecuteNonQuery(connection, commandType, commandText, commandParameters);
            }
        }

        public static int ExecuteNonQuery(SqlConnection connection, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            bool mustClose = connection.State != ConnectionState.Open;
            if (mustClose)
                connection.Open();
            try
            {
                using (var command = PrepareCommand(connection, commandType, commandText, commandParameters))
                {
                    int rows = command.ExecuteNonQuery();
                    command.Parameters.Clear();
                    return rows;
                }
            }
            finally
            {
                if (mustClose)
                    connection.Close();
            }
        }

        private static SqlCommand PrepareCommand(SqlConnection connection, CommandType commandType, string commandText, SqlParameter[] commandParameters)
        {
            var command = new SqlCommand(commandText, connection) { CommandType = commandType };
            if (commandParameters != null)
            {
                foreach (var parameter in commandParameters)
                {
                    // A null entry in commandParameters makes this line throw, while the library's
                    // SqlHelper skips null entries.
                    if (parameter.Value == null && (parameter.Direction == ParameterDirection.Input || parameter.Direction == ParameterDirection.InputOutput))
                        parameter.Value = System.DBNull.Value;
                    command.Parameters.Add(parameter);
                }
            }
            return command;
        }
    }
}

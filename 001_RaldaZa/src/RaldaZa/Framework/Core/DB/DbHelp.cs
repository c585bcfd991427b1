/*
 * Wraps an ADO.NET provider factory and one connection so SQL text can run with named parameters
 * prepared in advance. Callers set values through the two-key or three-key indexer, which builds
 * one DbParameter per name into argsCache. The Exec and Open methods then scan the SQL with
 * regex_arg, replace each match with x, and attach the cached parameter, or the caller's list
 * entry, for each distinct match. Every built command's text is appended to previewList, and
 * nothing runs against the database while isPreview is set. BeginTransaction opens the connection
 * if needed, and Commit or Rollback close it and clear sqlTransaction.
 */
namespace RaldaZa.Framework.Core.DB
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.Data.OleDb;
    using System.Data.SqlClient;
    using System.Diagnostics;
    using System.Linq;
    using System.Reflection.Emit;
    using System.Text.RegularExpressions;

    public class DbHelp
    {
        /// <summary>
        /// Parameters by name, filled by the indexers. When flag_character is not '@', keys are
        /// stored without a leading '@'. CreateInParameter, CreateOutParameter, ExecDataReader(sql,
        /// cmdType) and the paging OpenDataTable trim names the same way before looking them up.
        /// </summary>
        private Dictionary<string, object> argsCache = new Dictionary<string, object>();
        private string connectionString;
        private DbProviderFactory factory;
        private char flag_character = '@';
        /// <summary>
        /// When true, commands are still built and recorded in previewList but not executed, and
        /// OpenDataTable returns an empty table.
        /// </summary>
        private bool isPreview;
        /// <summary>
        /// Receives the GetInformation text of every command built, whether or not it runs; ShowLog
        /// reads it back.
        /// </summary>
        private IList previewList;
        private DbProviderType providerType;
        private Regex regex_arg;
        private Regex regex_column;
        private Regex regex_out;
        /// <summary>
        /// The single connection used by every command. Its State decides whether OpenConnection,
        /// BeginTransaction and CloseConnection act at all.
        /// </summary>
        private DbConnection sqlConnection;
        private DbTransaction sqlTransaction;

        /// <summary>
        /// Normalises a value for the parameter's current DbType and stores it as the parameter's
        /// Value, so DbType must already be set. Each call also writes a Debug log line with the
        /// name, value and type.
        /// </summary>
        private void _setPra(DbParameter dbPra, string name, object value)
        {
            RaldaZa.Framework.Core.Log.Write("DB", "设置参数转换 " + name + " " + value + " " + dbPra.DbType.ToString(), LogLevels.Debug);
            switch (dbPra.DbType)
            {
                case DbType.AnsiString:
                    // Size is the text length plus 10, so "abc" gives 13. The value must not be
                    // null because ToString is called on it; DBNull.Value has empty text and gives
                    // size 10.
                    dbPra.Size = value.ToString().Length + 10;
                    break;

                case DbType.String:
                    // An empty string leaves Size unchanged. DBNull.Value also takes this path
                    // because its text is empty.
                    if (value.ToString().Length <= 0)
                    {
                        break;
                    }
                    dbPra.Size = value.ToString().Length + 10;
                    break;

                case DbType.Date:
                case DbType.DateTime:
                    // DateTime.MinValue means no date and is sent as DBNull. Any other non-DBNull
                    // value must be a DateTime, or the cast throws.
                    if ((value != DBNull.Value) && (((DateTime) value) == DateTime.MinValue))
                    {
                        value = DBNull.Value;
                    }
                    break;

                case DbType.Decimal:
                    break;

                case DbType.Int16:
                case DbType.Int32:
                case DbType.Int64:
                    // Integer parameters never go out as NULL, because DBNull is replaced with 0.
                    if (value == DBNull.Value)
                    {
                        value = 0;
                    }
                    break;

                default:
                    // SByte values are turned into text, and a value equal to "*" is wrapped as
                    // "%*%". DBNull is left as it is.
                    if (dbPra.DbType == DbType.SByte)
                    {
                        if (value != DBNull.Value)
                        {
                            value = Convert.ToString(value);
                            if (Convert.ToString(value) == "*")
                            {
                                value = "%" + value + "%";
                            }
                        }
                        break;
                    }
                    // Of the remaining types only Time is adjusted. It maps DateTime.MinValue to
                    // DBNull, and the is check lets a non-DateTime value pass through unchanged.
                    if (dbPra.DbType != DbType.Time)
                    {
                        break;
                    }
                    if ((value is DateTime) && (((DateTime) value) == DateTime.MinValue))
                    {
                        value = DBNull.Value;
                    }
                    break;
            }
            dbPra.Value = value;
        }

        /// <summary>
        /// Does nothing if a transaction already exists, so repeated calls share one transaction.
        /// The connection is opened first when closed, because a transaction needs an open
        /// connection.
        /// </summary>
        public void BeginTransaction()
        {
            if (this.sqlTransaction == null)
            {
                if (this.sqlConnection.State == ConnectionState.Closed)
                {
                    this.OpenConnection();
                }
                // Every transaction uses ReadCommitted; no other isolation level can be chosen
                // here.
                this.sqlTransaction = this.sqlConnection.BeginTransaction(IsolationLevel.ReadCommitted);
            }
        }

        public void CloseConnection()
        {
            if (this.sqlConnection.State == ConnectionState.Open)
            {
                this.sqlConnection.Close();
            }
        }

        /// <summary>
        /// Ends the transaction, closes the connection and clears sqlTransaction, so the next
        /// BeginTransaction reopens the connection. With no transaction it does nothing.
        /// </summary>
        public void Commit()
        {
            if (this.sqlTransaction != null)
            {
                this.sqlTransaction.Commit();
                this.CloseConnection();
                this.sqlTransaction = null;
            }
        }

        public DbParameter CreateInParameter(string name, DbType dbType, object value)
        {
            return this.CreateInParameter(name, dbType, value, false);
        }

        /// <summary>
        /// Builds an input parameter. OleDb gets its own wrapper with the prefixed name, and an
        /// empty name gives an unnamed parameter. Otherwise a name already in argsCache returns
        /// that cached object with its DbType and Value overwritten, so the caller and the cache
        /// share one instance. Only a new name creates a fresh parameter named flag_character plus
        /// name.
        /// </summary>
        public DbParameter CreateInParameter(string name, DbType dbType, object value, bool outFormat)
        {
            DbParameter parameter;
            if (this.providerType == DbProviderType.OleDb)
            {
                return new RaldaZa.Framework.Core.DB.OleDbDataParameter(this.factory.CreateParameter(), this.flag_character + name, dbType, value);
            }
            if (StrHelper.IsNullOrEmpty(name))
            {
                parameter = this.factory.CreateParameter();
                parameter.DbType = dbType;
                this._setPra(parameter, name, value);
                return parameter;
            }
            if (this.flag_character != '@')
            {
                name = name.TrimStart(new char[] { '@' });
            }
            if (this.argsCache.ContainsKey(name))
            {
                parameter = (DbParameter) this.argsCache[name];
                parameter.DbType = dbType;
                this._setPra(parameter, name, value);
                return parameter;
            }
            parameter = this.factory.CreateParameter();
            parameter.ParameterName = this.flag_character + name;
            parameter.DbType = dbType;
            this._setPra(parameter, name, value);
            return parameter;
        }

        /// <summary>
        /// Uses the same lookup order as CreateInParameter but sets no value. Only a newly created
        /// parameter gets Direction Output; an unnamed one or one taken from argsCache keeps the
        /// direction it already had.
        /// </summary>
        public DbParameter CreateOutParameter(string name, DbType dbType)
        {
            DbParameter parameter;
            if (this.providerType == DbProviderType.OleDb)
            {
                return new RaldaZa.Framework.Core.DB.OleDbDataParameter(this.factory.CreateParameter(), this.flag_character + name, dbType);
            }
            if (StrHelper.IsNullOrEmpty(name))
            {
                parameter = this.factory.CreateParameter();
                parameter.DbType = dbType;
                return parameter;
            }
            if (this.flag_character != '@')
            {
                name = name.TrimStart(new char[] { '@' });
            }
            if (this.argsCache.ContainsKey(name))
            {
                parameter = (DbParameter) this.argsCache[name];
                parameter.DbType = dbType;
                return parameter;
            }
            parameter = this.factory.CreateParameter();
            parameter.ParameterName = this.flag_character + name;
            parameter.DbType = dbType;
            parameter.Direction = ParameterDirection.Output;
            return parameter;
        }

        /// <summary>
        /// Runs the SQL as CommandType.Text.
        /// </summary>
        public void ExecDataReader(string sql_nopra)
        {
            this.ExecDataReader(sql_nopra, CommandType.Text);
        }

        /// <summary>
        /// Collects the distinct regex_arg matches in the SQL, replaces each one in the text with
        /// x, and attaches the argsCache parameter for every match that has an entry; a match with
        /// no entry gets no parameter. The command runs through ExecuteNonQuery, and only when
        /// isPreview is false. For TableDirect the match list is emptied, so no parameters are
        /// attached.
        /// </summary>
        public void ExecDataReader(string sql_nopra, CommandType cmdType)
        {
            List<object> pra_arr = this.regex_arg.Matches(sql_nopra).OfType<Match>().Select<Match, object>(m => m.Value).Distinct<object>().ToList<object>();
            if (cmdType == CommandType.TableDirect)
            {
                pra_arr.Clear();
            }
            sql_nopra = this.regex_arg.Replace(sql_nopra, "x");
            DbCommand sqlCommand = this.sqlConnection.CreateCommand();
            sqlCommand.CommandText = sql_nopra;
            sqlCommand.CommandType = cmdType;
            foreach (object p in pra_arr)
            {
                string key = p.ToString();
                if (this.flag_character != '@')
                {
                    key = key.TrimStart(new char[] { '@' });
                }
                if (this.argsCache.ContainsKey(key))
                {
                    DbParameter dbPra = (DbParameter) this.argsCache[key];
                    // The cached entry is passed through ConvertHelp.ToType for the parameter's
                    // DbType and then through _setPra, so the parameter's Value is set again on
                    // every execution.
                    this._setPra(dbPra, key, ConvertHelp.ToType(this.argsCache[key], dbPra.DbType));
                    sqlCommand.Parameters.Add(dbPra);
                }
            }
            // This is null when no transaction is open, and the command then runs on the
            // connection alone.
            sqlCommand.Transaction = this.sqlTransaction;
            string fullCommand = sqlCommand.GetInformation();
            // Only OleDb commands are logged here, but the text is added to previewList for every
            // provider.
            if (this.providerType == DbProviderType.OleDb)
            {
                RaldaZa.Framework.Core.Log.Write(this.sqlTransaction, this.providerType.ToString() + "/" + fullCommand, LogLevels.Debug);
            }
            this.previewList.Add(fullCommand);
            if (!this.isPreview)
            {
                sqlCommand.ExecuteNonQuery();
            }
        }

        public void ExecDataReader(string sql_nopra, params object[] pra_list)
        {
            List<object> pra_arr = this.regex_arg.Matches(sql_nopra).OfType<Match>().Select<Match, object>(m => m.Value).Distinct<object>().ToList<object>();
            sql_nopra = this.regex_arg.Replace(sql_nopra, "x");
            DbCommand sqlCommand = this.sqlConnection.CreateCommand();
            sqlCommand.CommandText = sql_nopra;
            for (int i = 0; i < pra_arr.Count; i++)
            {
                DbParameter dbPra = (DbParameter) pra_list[i];
                string key = pra_arr[i].ToString();
                if (this.argsCache.ContainsKey(key))
                {
                    this._setPra(dbPra, key, ConvertHelp.ToType(this.argsCache[key], dbPra.DbType));
                }
                else
                {
                    this._setPra(dbPra, key, ConvertHelp.ToType(pra_list[i], dbPra.DbType));
                }
                sqlCommand.Parameters.Add(pra_list[i]);
            }
            sqlCommand.Transaction = this.sqlTransaction;
            this.previewList.Add(sqlCommand.GetInformation());
            if (!this.isPreview)
            {
                sqlCommand.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Renders a parameter's value as SQL literal text, so a String "abc" gives 'abc'. The
        /// String check comes first, so a DBNull String gives '' rather than NULL. Other types give
        /// NULL for DBNull, or else the Convert.ToString text.
        /// </summary>
        public string FormatSqlArg(DbParameter para)
        {
            if (para.DbType == DbType.String)
            {
                return string.Format("'{0}'", para.Value);
            }
            if (para.Value == DBNull.Value)
            {
                return "NULL";
            }
            return Convert.ToString(para.Value);
        }

        public string GetConnectionState()
        {
            return this.sqlConnection.State.ToString();
        }

        /// <summary>
        /// Lazily yields one new parameter per distinct regex_arg match, and nothing runs until the
        /// sequence is enumerated. The lookup key is the match with every '@' removed, lower-cased.
        /// On a hit only the cached Value is copied across, not the name, type or direction. A
        /// match with no cache entry still yields an empty parameter.
        /// </summary>
        public IEnumerable<DbParameter> GetInputParaminters(string sql)
        {
            List<object> inputs = (from m in this.regex_arg.Matches(sql).OfType<Match>() select m.Value).Distinct<object>().ToList<object>();
            for (int i = 0; i < inputs.Count; i++)
            {
                DbParameter dbPra = this.factory.CreateParameter();
                string name = inputs[i].ToString().Replace("@", "").ToLower();
                if (this.argsCache.ContainsKey(name))
                {
                    this._setPra(dbPra, name, ((DbParameter) this.argsCache[name]).Value);
                }
                yield return dbPra;
            }
        }

        /// <summary>
        /// Works like GetInputParaminters but uses regex_out, and it uses the match text unchanged
        /// as the cache key.
        /// </summary>
        public IEnumerable<DbParameter> GetOutParaminters(string sql)
        {
            List<object> outs = (from m in this.regex_out.Matches(sql).OfType<Match>() select m.Value).Distinct<object>().ToList<object>();
            for (int i = 0; i < outs.Count; i++)
            {
                DbParameter dbPra = this.factory.CreateParameter();
                if (this.argsCache.ContainsKey(outs[i].ToString()))
                {
                    this._setPra(dbPra, outs[i].ToString(), ((DbParameter) this.argsCache[outs[i].ToString()]).Value);
                }
                yield return dbPra;
            }
        }

        /// <summary>
        /// Paged query. After the regex_arg matches are replaced with x, regex_column is counted
        /// over the lower-cased text. If it finds more matches than there are distinct parameters,
        /// one ",x" per missing item is inserted right after the last "select"; for example, 3
        /// column matches and 1 parameter insert ",x,x". The rows come from
        /// ExecuteDataTable(beginIdx, length), or an empty table is returned in preview mode.
        /// </summary>
        public DataTable OpenDataTable(string sql_nopra, int beginIdx, int length, string groupBy = null)
        {
            List<object> pra_arr = this.regex_arg.Matches(sql_nopra).OfType<Match>().Select<Match, object>(m => m.Value).Distinct<object>().ToList<object>();
            sql_nopra = this.regex_arg.Replace(sql_nopra, "x");
            string ss = sql_nopra.ToLower();
            int sqlorder_count = this.regex_column.Matches(ss).OfType<Match>().Count<Match>();
            if (sqlorder_count > pra_arr.Count)
            {
                string pad = string.Empty;
                for (int i = 0; i < (sqlorder_count - pra_arr.Count); i++)
                {
                    pad = pad + ",x";
                }
                int idx = ss.LastIndexOf("select");
                // Adding 6, the length of "select", puts the insert right after the keyword.
                // Lower-casing keeps the length the same, so the index found in ss also fits
                // sql_nopra.
                sql_nopra = sql_nopra.Insert(idx + 6, pad);
            }
            // A non-empty groupBy is inserted at the same position with a trailing comma, so it
            // ends up before any padding added above.
            if (!StrHelper.IsNullOrEmpty(groupBy))
            {
                int idx = ss.LastIndexOf("select");
                sql_nopra = sql_nopra.Insert(idx + 6, groupBy + ",");
            }
            DbCommand sqlCommand = this.sqlConnection.CreateCommand();
            sqlCommand.CommandText = sql_nopra;
            foreach (object p in pra_arr)
            {
                string key = p.ToString();
                if (this.flag_character != '@')
                {
                    key = key.TrimStart(new char[] { '@' });
                }
                if (this.argsCache.ContainsKey(key))
                {
                    DbParameter dbPra = (DbParameter) this.argsCache[key];
                    this._setPra(dbPra, key, ConvertHelp.ToType(this.argsCache[key], dbPra.DbType));
                    sqlCommand.Parameters.Add(dbPra);
                }
            }
            sqlCommand.Transaction = this.sqlTransaction;
            RaldaZa.Framework.Core.Log.Write(this.factory, sqlCommand.GetInformation(), LogLevels.Debug);
            this.previewList.Add(sqlCommand.GetInformation());
            if (!this.isPreview)
            {
                RaldaZa.Framework.Core.Log.Write(this.factory, sqlCommand.GetInformation(), LogLevels.Debug);
                return sqlCommand.ExecuteDataTable(beginIdx, length);
            }
            return new DataTable();
        }

        /// <summary>
        /// Runs SQL with positional parameters, pairing them the same way as the params overload of
        /// ExecDataReader, and returns the resulting table. For an insert, it measures the column
        /// list before "values" with regex_column. If there are fewer columns than distinct
        /// parameters, it inserts one ",x" per missing column two characters before the first
        /// case-sensitive "values".
        /// </summary>
        public DataTable OpenDataTable(string sql_nopra, params object[] pra_list)
        {
            List<object> pra_arr = this.regex_arg.Matches(sql_nopra).OfType<Match>().Select<Match, object>(m => m.Value).Distinct<object>().ToList<object>();
            sql_nopra = this.regex_arg.Replace(sql_nopra, "x");
            // Only the first 32 (0x20) characters are lower-cased and checked, so an insert whose
            // keywords appear later gets no padding.
            string begin = sql_nopra.Substring(0, Math.Min(0x20, sql_nopra.Length)).ToLower();
            if (begin.Contains("insert") && begin.Contains("into"))
            {
                string chk_sql = this.regex_column.Replace(sql_nopra.Substring(0, begin.IndexOf("values") - 1), "x");
                int chk_column_count = this.regex_column.Matches(chk_sql).OfType<Match>().Count<Match>();
                int need_column_count = pra_arr.Count;
                string pad = string.Empty;
                if (need_column_count > chk_column_count)
                {
                    for (int i = 0; i < (need_column_count - chk_column_count); i++)
                    {
                        pad = pad + ",x";
                    }
                    int value_pos = sql_nopra.IndexOf("values");
                    sql_nopra = sql_nopra.Insert(value_pos - 2, pad);
                }
            }
            DbCommand sqlCommand = this.sqlConnection.CreateCommand();
            sqlCommand.CommandText = sql_nopra;
            for (int i = 0; i < pra_arr.Count; i++)
            {
                DbParameter dbPra = (DbParameter) pra_list[i];
                if (dbPra.DbType == DbType.SByte)
                {
                    // SByte parameters are switched to String first, so _setPra takes the String
                    // branch and the "*" wrapping does not happen on this path.
                    dbPra.DbType = DbType.String;
                }
                string key = pra_arr[i].ToString();
                if (this.argsCache.ContainsKey(key))
                {
                    this._setPra(dbPra, key, ConvertHelp.ToType(this.argsCache[key], dbPra.DbType));
                }
                else
                {
                    this._setPra(dbPra, key, ConvertHelp.ToType(pra_list[i], dbPra.DbType));
                }
                sqlCommand.Parameters.Add(pra_list[i]);
            }
            sqlCommand.Transaction = this.sqlTransaction;
            this.previewList.Add(sqlCommand.GetInformation());
            if (!this.isPreview)
            {
                RaldaZa.Framework.Core.Log.Write(this.factory, sqlCommand.GetInformation(), LogLevels.Debug);
                return sqlCommand.ExecuteDataTable();
            }
            return new DataTable();
        }

        /// <summary>
        /// Opens only from the Closed state. For SqlLite and MySql the stored connection string is
        /// assigned again before every open; other providers keep the string already on the
        /// connection.
        /// </summary>
        public void OpenConnection()
        {
            if (this.sqlConnection.State == ConnectionState.Closed)
            {
                if ((this.providerType == DbProviderType.SqlLite) || (this.providerType == DbProviderType.MySql))
                {
                    this.sqlConnection.ConnectionString = this.connectionString;
                }
                this.sqlConnection.Open();
            }
        }

        /// <summary>
        /// Undoes the transaction, closes the connection and clears sqlTransaction. With no
        /// transaction it does nothing.
        /// </summary>
        public void Rollback()
        {
            if (this.sqlTransaction != null)
            {
                this.sqlTransaction.Rollback();
                this.CloseConnection();
                this.sqlTransaction = null;
            }
        }

        /// <summary>
        /// Joins every recorded command text and follows each one with CRLF, so a non-empty result
        /// always ends with a line break.
        /// </summary>
        public string ShowLog()
        {
            string str = "";
            foreach (string s in this.previewList)
            {
                str = str + s + "\r\n";
            }
            return str;
        }

        public object this[string name, DbType dbtype]
        {
            set
            {
                if (this.providerType == DbProviderType.OleDb)
                {
                    DbParameter parameter = new RaldaZa.Framework.Core.DB.OleDbDataParameter(this.factory.CreateParameter(), this.flag_character + name, dbtype, value);
                    parameter.DbType = dbtype;
                    this._setPra(parameter, name, value);
                    this.argsCache[name] = parameter;
                }
                else
                {
                    if (this.argsCache.ContainsKey(name))
                    {
                        this.argsCache.Remove(name);
                    }
                    if (this.flag_character != '@')
                    {
                        name = name.TrimStart(new char[] { '@' });
                    }
                    DbParameter parameter = this.factory.CreateParameter();
                    parameter.ParameterName = this.flag_character + name;
                    parameter.DbType = dbtype;
                    this._setPra(parameter, name, value);
                    this.argsCache[name] = parameter;
                }
            }
        }

        /// <summary>
        /// Works like the two-key indexer but also sets Direction, so output and return parameters
        /// can be cached for the next command.
        /// </summary>
        public object this[string name, DbType dbType, ParameterDirection direction]
        {
            set
            {
                if (this.providerType == DbProviderType.OleDb)
                {
                    DbParameter parameter = new RaldaZa.Framework.Core.DB.OleDbDataParameter(this.factory.CreateParameter(), this.flag_character + name, dbType, value)
                    {
                        Direction = direction
                    };
                    parameter.DbType = dbType;
                    this._setPra(parameter, name, value);
                    this.argsCache[name] = parameter;
                }
                else
                {
                    if (this.argsCache.ContainsKey(name))
                    {
                        this.argsCache.Remove(name);
                    }
                    if (this.flag_character != '@')
                    {
                        name = name.TrimStart(new char[] { '@' });
                    }
                    DbParameter parameter = this.factory.CreateParameter();
                    parameter.ParameterName = this.flag_character + name;
                    parameter.DbType = dbType;
                    parameter.Direction = direction;
                    this._setPra(parameter, name, value);
                    this.argsCache[name] = parameter;
                }
            }
        }
    }
}

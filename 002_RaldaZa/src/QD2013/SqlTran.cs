using System;
using System.Data;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// A transaction on the project database that several document saves share; SaveToDb commits it,
    /// and one that is disposed uncommitted is rolled back.
    /// </summary>
    public class SqlTran : IDisposable
    {
        private readonly IDbConnection _connection;

        private IDbTransaction _transaction;

        public SqlTran(IDbConnection connection)
        {
            this._connection = connection;
            if (connection.State != ConnectionState.Open)
            {
                connection.Open();
            }
            this._transaction = connection.BeginTransaction();
        }

        public IDbConnection Connection
        {
            get { return this._connection; }
        }

        public IDbTransaction Transaction
        {
            get { return this._transaction; }
        }

        public void Commit()
        {
            this._transaction.Commit();
            this._transaction.Dispose();
            this._transaction = null;
        }

        public void Dispose()
        {
            if (this._transaction != null)
            {
                this._transaction.Rollback();
                this._transaction.Dispose();
                this._transaction = null;
            }
        }
    }
}

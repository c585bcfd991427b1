/*
 * Builds on SqlSegmentBuilder and adds a list of SQL statements, a config file path and an OleDb
 * connection. It is disposable, so release it with using or Dispose.
 */
namespace RaldaZa.QD2013.Report.GenerateData
{
    using RaldaZa.Framework.Common.Log;
    using System;
    using System.Collections.Generic;
    using System.Data.OleDb;

    public class BatchAdodbWrite : SqlSegmentBuilder, IBatchAdodbWrite, IDisposable
    {
        /// <summary>
        /// Readonly fields, so they can only be set by an initializer or a constructor.
        /// </summary>
        private readonly List<string> sqlSentence;
        private readonly string cfgFile;
        private OleDbConnection connection;
    }
}

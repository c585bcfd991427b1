/*
 * Implements IDataReader members by forwarding them to the object returned by Reader. IsClosed and
 * the name indexer pass its answer straight back.
 */
using System;
using System.Data;
using Dapper;

namespace WrappedReaders
{
    internal partial class WrappedDataReader : IDataReader, IDisposable, IDataRecord, IWrappedDataReader
    {
        private object reader;
        private object command;

        bool IDataReader.IsClosed
        {
            get
            {
                return Reader.IsClosed;
            }
        }

        object IDataRecord.this[string name]
        {
            get
            {
                return Reader[name];
            }
        }
    }
}

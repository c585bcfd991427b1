using System;
using System.IO;
using RaldaZa.Framework.Core.Security;

namespace RaldaZa.QD2013.Model.ReadWrite
{
    /// <summary>
    /// Collects data of one kind (DataKind) and writes it, when disposed, to the package writer it
    /// was made on as one entry named after the kind. Entries written to it directly go on to that
    /// writer.
    /// </summary>
    public class JsonPackWriter : IPackWriter, IDisposable
    {
        private readonly IPackWriter _writer;
        private readonly DataKind _kind;
        private MemoryStream _data = new MemoryStream();

        public JsonPackWriter(IPackWriter writer, DataKind kind)
        {
            this._writer = writer;
            this._kind = kind;
        }

        public Stream BaseStream
        {
            get { return this._writer.BaseStream; }
        }

        /// <summary>
        /// Adds bytes to the entry's data.
        /// </summary>
        public void Write(byte[] bytes)
        {
            this._data.Write(bytes, 0, bytes.Length);
        }

        public void Write(string name, string comment, string file, bool isCrypted = true)
        {
            this._writer.Write(name, comment, file, isCrypted);
        }

        public void Write(string name, string comment, Stream stream, bool isCrypted = true)
        {
            this._writer.Write(name, comment, stream, isCrypted);
        }

        public void Write(string name, string comment, Action<Stream> writeAction, bool isCrypted = true)
        {
            this._writer.Write(name, comment, writeAction, isCrypted);
        }

        public void Dispose()
        {
            if (this._data == null)
            {
                return;
            }
            byte[] bytes = this._data.ToArray();
            this._data = null;
            this._writer.Write(this._kind.ToString(), "", stream => stream.Write(bytes, 0, bytes.Length));
        }
    }
}

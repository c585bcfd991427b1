namespace RaldaZa.Framework.Core.Security
{
    using System;
    using System.IO;

    public interface IPackWriter
    {
        /// <summary>
        /// The stream the writer writes its entries to.
        /// </summary>
        Stream BaseStream { get; }

        /// <summary>
        /// isCrypted defaults to true, so callers that omit it get the crypted form.
        /// </summary>
        void Write(string name, string comment, string file, bool isCrypted = true);

        void Write(string name, string comment, Stream stream, bool isCrypted = true);

        void Write(string name, string comment, Action<Stream> writeAction, bool isCrypted = true);
    }
}

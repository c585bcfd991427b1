/*
 * Adapts a ZipOutputStream to IPackWriter. Each Write overload adds one named entry with a
 * comment, taking the content from a file path, from a callback that writes into a stream, or from
 * an existing stream. Each entry asks for encryption unless isCrypted is false.
 */
using System;
using System.IO;
using RaldaZa.Framework.Core.Security;
using RaldaZa.Framework.Core.Zip.Zip;
using RaldaZa.QD2013.Model.ReadWrite.PkgProc;
using RaldaZa.Framework.Core.Res;
using RaldaZa.QD2013.Model.ReadWrite.PkgCoders;


namespace RaldaZa.QD2013.Model.ReadWrite
{
    class ZipPackWriter : IPackWriter
    {
        private ZipOutputStream _zipOutput;
        private static DateTime _comDateTime;

        public ZipPackWriter(ZipOutputStream zipOutput)
        {
            _zipOutput = zipOutput;
        }

        public Stream BaseStream
        {
            get { return _zipOutput; }
        }

        public void Write(string name, string comment, string file, bool isCrypted = true)
        {
            _zipOutput.PutNextEntry(name, file, comment, isCrypted);
        }

        public void Write(string name, string comment, Action<Stream> writeAction, bool isCrypted = true)
        {
            _zipOutput.PutNextEntry(name, comment, writeAction, isCrypted);
        }

        public void Write(string name, string comment, Stream stream, bool isCrypted = true)
        {
            _zipOutput.PutNextEntry(name, comment, stream, isCrypted);
        }

        /// <summary>
        /// Runs once, before the type is first used. It sets the shared ResSvr.DOT_PERIOD to a
        /// single period and fixes _comDateTime.
        /// </summary>
        static ZipPackWriter()
        {
            ResSvr.DOT_PERIOD = new char[1] { '.' };
            _comDateTime = new DateTime(1980, 1, 1, 0, 0, 0);
        }
    }
}

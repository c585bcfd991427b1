using System;
using System.IO;

namespace RaldaZa.Framework.Core.Zip.Zip
{
    /// <summary>
    /// Writes a package. Entries marked IsCrypted are encrypted with Password (when one is
    /// set); the zip work is done by SharpZipLib.
    /// </summary>
    public class ZipOutputStream : ICSharpCode.SharpZipLib.Zip.ZipOutputStream
    {
        private byte[] _password;

        public ZipOutputStream(Stream stream)
            : this(stream, false)
        {
        }

        /// <summary>
        /// With leaveOpen, closing this stream leaves stream open.
        /// </summary>
        public ZipOutputStream(Stream stream, bool leaveOpen)
            : base(stream)
        {
            IsStreamOwner = !leaveOpen;
            ZipCryptoEncoding = ZipFile.PasswordEncoding;
        }

        public new byte[] Password
        {
            get { return _password; }
            set { _password = value; }
        }

        public ZipEntry CreateEntry(string name)
        {
            return new ZipEntry(name);
        }

        public void PutNextEntry(ZipEntry entry)
        {
            base.Password = entry.IsCrypted && _password != null ? ZipFile.PasswordEncoding.GetString(_password) : null;
            PutNextEntry(entry.Inner);
        }

        /// <summary>
        /// An entry holding the content of file.
        /// </summary>
        public void PutNextEntry(string name, string file, string comment, bool isCrypted)
        {
            using (Stream stream = File.OpenRead(file))
            {
                PutNextEntry(name, comment, stream, isCrypted);
            }
        }

        /// <summary>
        /// An entry holding what writeAction writes.
        /// </summary>
        public void PutNextEntry(string name, string comment, Action<Stream> writeAction, bool isCrypted)
        {
            PutNextEntry(new ZipEntry(name) { Comment = comment, IsCrypted = isCrypted, DateTime = DateTime.Now });
            writeAction(this);
            CloseEntry();
        }

        /// <summary>
        /// An entry holding the rest of stream, from its current position.
        /// </summary>
        public void PutNextEntry(string name, string comment, Stream stream, bool isCrypted)
        {
            PutNextEntry(name, comment, (Action<Stream>)stream.CopyTo, isCrypted);
        }
    }
}

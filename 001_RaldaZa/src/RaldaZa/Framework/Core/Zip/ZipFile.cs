using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace RaldaZa.Framework.Core.Zip.Zip
{
    /// <summary>
    /// A package opened for reading. Entries are unpacked with their own Password, or else with
    /// the file's; password bytes map one to one onto the password string (Latin-1), so any key
    /// given as bytes round-trips. The zip work is done by SharpZipLib. A stream given to the
    /// constructor is left open; a file name is opened and closed here.
    /// </summary>
    public class ZipFile : IEnumerable<ZipEntry>, IDisposable
    {
        internal static readonly Encoding PasswordEncoding = Encoding.GetEncoding(28591);

        private readonly ICSharpCode.SharpZipLib.Zip.ZipFile _zip;
        private List<ZipEntry> _entries;

        public ZipFile(Stream stream)
        {
            _zip = new ICSharpCode.SharpZipLib.Zip.ZipFile(stream, true, CreateCodec());
        }

        public ZipFile(string fileName)
        {
            _zip = new ICSharpCode.SharpZipLib.Zip.ZipFile(fileName, CreateCodec());
        }

        private static ICSharpCode.SharpZipLib.Zip.StringCodec CreateCodec()
        {
            return ICSharpCode.SharpZipLib.Zip.StringCodec.Default.WithZipCryptoEncoding(PasswordEncoding);
        }

        /// <summary>
        /// The password given to entries that have none of their own.
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// The encoding the package's text entries are decoded with.
        /// </summary>
        public Encoding TextEncoding { get; set; } = Encoding.UTF8;

        /// <summary>
        /// Size above which deflating would run in parallel; -1 turns that off. Unpacking here
        /// always runs on one thread, so the value is only kept.
        /// </summary>
        public long ParallelDeflateThreshold { get; set; }

        public void SetPassword(byte[] pwdBytes)
        {
            Password = pwdBytes == null ? null : PasswordEncoding.GetString(pwdBytes);
        }

        public void SetEntryPassword(ZipEntry entry, byte[] pwdBytes)
        {
            entry.Password = pwdBytes == null ? null : PasswordEncoding.GetString(pwdBytes);
        }

        /// <summary>
        /// The index of the entry called name, or -1.
        /// </summary>
        public int FindEntry(string name, bool ignoreCase)
        {
            return _zip.FindEntry(name, ignoreCase);
        }

        /// <summary>
        /// The unpacked content of entry; a wrong or missing password throws.
        /// </summary>
        public Stream GetInputStream(ZipEntry entry)
        {
            _zip.Password = entry.Password ?? Password;
            return _zip.GetInputStream(entry.Inner);
        }

        /// <summary>
        /// Whether the unpacked content of entry starts with the bytes of head (e.g. "PK" for a
        /// package inside the package). An entry that cannot be read gives false.
        /// </summary>
        public bool TestPack(ZipEntry entry, byte[] head)
        {
            try
            {
                using (Stream stream = GetInputStream(entry))
                {
                    byte[] buffer = new byte[head.Length];
                    int read = 0;
                    int count;
                    while (read < buffer.Length && (count = stream.Read(buffer, read, buffer.Length - read)) > 0)
                    {
                        read += count;
                    }
                    if (read < head.Length)
                    {
                        return false;
                    }
                    for (int i = 0; i < head.Length; i++)
                    {
                        if (buffer[i] != head[i])
                        {
                            return false;
                        }
                    }
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        public IEnumerator<ZipEntry> GetEnumerator()
        {
            if (_entries == null)
            {
                _entries = new List<ZipEntry>();
                foreach (ICSharpCode.SharpZipLib.Zip.ZipEntry inner in _zip)
                {
                    _entries.Add(new ZipEntry(inner, this));
                }
            }
            return _entries.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void Close()
        {
            _zip.Close();
        }

        public void Dispose()
        {
            Close();
        }
    }
}

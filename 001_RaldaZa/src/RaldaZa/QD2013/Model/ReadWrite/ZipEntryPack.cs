/*
 * Reads one entry of a ZipFile through IPackReader. The entry's data can be extracted to a temp
 * cache file, an open temp-file stream, a new MemoryStream, raw bytes, or text in the zip's
 * TextEncoding. Stream unpacks once into memory and backs Position, Length, Read and ReadInt16.
 * ReadToNextEntry and Dispose drop that cached stream, so the next access unpacks the current
 * entry. Read(action) walks every file entry with a separate reader for each.
 */
using RaldaZa.Framework.Core;
using RaldaZa.Framework.Core.Security;
using RaldaZa.Framework.Core.Zip.Zip;
using RaldaZa.QD2013.Model;
using System;
using System.IO;
using System.Linq;

namespace RaldaZa.QD2013.Model.ReadWrite
{
    internal class ZipEntryPack : IPackReader
    {
        private ZipEntry _zipEntry;
        private ZipFile _zip;
        /// <summary>
        /// Holds the lazily unpacked data of _zipEntry and is cleared whenever the entry changes.
        /// </summary>
        private Stream _stream;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ZipEntryPack(ZipEntry zipEntry, ZipFile zip)
        {
            // If either argument is null both fields stay null, and the extract methods then
            // return null.
            if ((zipEntry != null) && (zip != null))
            {
                this._zipEntry = zipEntry;
                this._zip = zip;
            }
        }

        /// <summary>
        /// Copies at most maxReadByte bytes in 64 KiB reads, but keeps reading the source until it
        /// returns 0. With maxReadByte 100000 and a long source, the first read writes 65536 bytes,
        /// the second writes the remaining 34464, and later reads are drained without writing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void CopyZipStream(Stream source, Stream destination, long maxReadByte = 0L)
        {
            byte[] buffer = new byte[0x10000];
            long flag = 0L;
            bool readData = true;
            while (readData)
            {
                int srcCount = source.Read(buffer, 0, buffer.Length);
                if (srcCount <= (maxReadByte - flag))
                {
                    destination.Write(buffer, 0, srcCount);
                    flag += srcCount;
                }
                else if (maxReadByte > flag)
                {
                    destination.Write(buffer, 0, (int)(maxReadByte - flag));
                    flag += maxReadByte - flag;
                }
                if (srcCount <= 0)
                {
                    readData = false;
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string ExtractCacheFile(ZipEntry zipEntry, ZipFile zipFile)
        {
            if ((zipEntry == null) || (zipFile == null))
            {
                return null;
            }
            // DefaultDir picks the temp path from the entry's file name, and the file is closed
            // before its path is returned.
            string localFileName = DefaultDir.GetNameOfTempCacheFileByExt(zipEntry.FileName);
            using (FileStream stream2 = new FileInfo(localFileName).Create())
            {
                zipEntry.Extract(stream2);
            }
            return localFileName;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static Stream ExtractCacheStream(ZipEntry zipEntry, ZipFile zipFile)
        {
            if ((zipEntry == null) || (zipFile == null))
            {
                return null;
            }
            string localFileName = DefaultDir.GetNameOfTempCacheFileByExt(zipEntry.FileName);
            // Unlike ExtractCacheFile, the stream is returned open. The caller must dispose it and
            // set its position before reading.
            Stream stream = new FileInfo(localFileName).Create();
            zipEntry.Extract(stream);
            return stream;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string ExtractCacheFile()
        {
            return ExtractCacheFile(this._zipEntry, this._zip);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Stream ExtractStream()
        {
            return ExtractCacheStream(this._zipEntry, this._zip);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Stream ExtractCacheStream()
        {
            return ExtractCacheStream(this._zipEntry, this._zip);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Stream ExtractMemStream()
        {
            if ((this._zipEntry == null) || (this._zip == null))
            {
                return null;
            }
            // Each call extracts into a new MemoryStream and leaves its position where Extract
            // left it. GetStream resets that position to 0.
            Stream target = new MemoryStream();
            this._zipEntry.Extract(target);
            return target;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string ExtractString()
        {
            if ((_zip == null) || (_zipEntry == null))
            {
                return null;
            }

            Stream stream = new MemoryStream();
            this._zipEntry.Extract(stream);
            var tx = stream.ReadData(0, (int)stream.Length);
            if (_zipEntry.FileName.Contains("GJ1#log"))
            {
                Logger.ForDebug("#log#=>");
            }
            // The bytes are decoded with the zip's TextEncoding rather than a fixed encoding.
            string rtStr = _zip.TextEncoding.GetString(tx, 0, tx.Length);
            Logger.ForDebug("##=>DecodeMsg解密信息=>" +
            "cpl:" + _zipEntry.CompressionLevel.ToString() +
            "cpm:" + _zipEntry.CompressionMethod.ToString() +
            "strm:" + _zip.TextEncoding.WebName + "," + _zip.TextEncoding.GetType().FullName + "," + _zip.TextEncoding.EncodingName +
            "rr:" + 7850.ToString()
            );
            // For entries whose name contains GJ1#log#, the whole decoded text goes to the debug
            // log.
            if (_zipEntry.FileName.Contains("GJ1#log#"))
            {
                Logger.ForDebug("GJ1#log#=>" + rtStr);
            }
            Logger.ForDebug("ExtractString==>" + (rtStr.Length).ToString());
            return rtStr;
        }

        /// <summary>
        /// Null when the reader has no entry, for example after ReadToNextEntry has passed the last
        /// file.
        /// </summary>
        public string Name => this._zipEntry?.FileName;

        /// <summary>
        /// The entry's data, unpacked once; Position, Length, Read and ReadInt16 work on it.
        /// </summary>
        public Stream Stream => this._stream ?? (this._stream = this.GetStream());

        public long Position { get => this.Stream.Position; set => this.Stream.Position = value; }

        public long Length => this.Stream.Length;

        public PkgReadOption.ReadResEntryHandler OnReadEntryHandler { get; set; }

        /// <summary>
        /// A new stream over the entry's data, positioned at its start.
        /// </summary>
        public Stream GetStream()
        {
            Stream stream = this.ExtractMemStream();
            if (stream != null)
            {
                stream.Position = 0L;
            }
            return stream;
        }

        public byte[] ReadRawBytes()
        {
            // A separate extraction from Stream, so the bytes don't depend on Stream's position.
            // Returns null when there is no entry.
            using (MemoryStream stream = (MemoryStream)this.ExtractMemStream())
            {
                return stream?.ToArray();
            }
        }

        public int Read(byte[] buffer, int offset, int count) => this.Stream.Read(buffer, offset, count);

        public short ReadInt16()
        {
            byte[] bytes = new byte[2];
            // The count returned by Read is ignored, so with one byte left the second byte stays
            // 0. On little-endian hardware, the bytes 0x34 0x12 give 0x1234 (4660).
            this.Stream.Read(bytes, 0, 2);
            return BitConverter.ToInt16(bytes, 0);
        }

        public string ReadString() => this.ExtractString();

        /// <summary>
        /// Hands every file entry of the package to action, each through its own reader.
        /// </summary>
        public void Read(Action<string, string, IPackReader> action)
        {
            // ToList snapshots the file entries before any action runs.
            foreach (ZipEntry entry in this._zip.Where(x => x.IsFile).ToList())
            {
                // Each reader is disposed when its action returns, which closes any Stream taken
                // from it.
                using (ZipEntryPack reader = new ZipEntryPack(entry, this._zip))
                {
                    action(entry.FileName, entry.Comment, reader);
                }
            }
        }

        /// <summary>
        /// Offers the current entry to OnReadEntryHandler.
        /// </summary>
        public void ParseEntry()
        {
            bool isContinueDefalutReader = true;
            // The handler receives the entry, its name, its comment, and a ref flag that starts as
            // true.
            this.OnReadEntryHandler?.Invoke(this._zipEntry, this._zipEntry.FileName, this._zipEntry.Comment, ref isContinueDefalutReader);
        }

        /// <summary>
        /// Moves the reader to the package's next file entry; false when there is none.
        /// </summary>
        public bool ReadToNextEntry()
        {
            // Searches from the current entry in the zip's order and takes the first file after
            // it. If the current entry is null or not found, SkipWhile consumes everything and
            // next is null.
            ZipEntry next = this._zip.SkipWhile(x => x != this._zipEntry).Skip(1).FirstOrDefault(x => x.IsFile);
            // Dropping the cached stream makes the next Stream access unpack the new entry.
            this.Dispose();
            this._zipEntry = next;
            return next != null;
        }

        public void Dispose()
        {
            // Only the cached stream is released, and the ZipFile is not disposed here.
            this._stream?.Dispose();
            this._stream = null;
        }
    }
}

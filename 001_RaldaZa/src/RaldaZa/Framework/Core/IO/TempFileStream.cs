/*
 * Wraps a FileStream on a temporary file and deletes that file when the stream is closed.
 * Constructors take either a fresh name from Path.GetTempFileName or a given path, and open the
 * file exclusively with FileShare.None. Reads, seeks and length changes on a FileStream are
 * followed by a Flush. Close releases the handle before it deletes the file.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace RaldaZa.Framework.Core.IO
{
    /// <summary>
    /// 临时文件流。 将数据先写入临时文件，最后销毁
    /// 销毁时 删除临时文件
    /// 双击释放的话不会出错
    /// </summary>
    public class TempFileStream : Stream
    {
        private Stream _stream;

        /// <summary>
        /// Path of the backing file. Close sets it to null, and that is what makes a second Close
        /// return early.
        /// </summary>
        private string _file = string.Empty;

        public TempFileStream()
        {
            // GetTempFileName already creates an empty file, and FileMode.Create opens it
            // truncated to zero length.
            _file = Path.GetTempFileName();
            _stream = File.Open(_file, FileMode.Create, FileAccess.ReadWrite, FileShare.None);
        }
        /// <summary>
        /// stream 内容将复制到 临时文件
        /// </summary>
        /// <param name="stream"></param>
        public TempFileStream(Stream stream)
            : this()
        {
            // Copies from the source's current position to its end through this stream's Write,
            // which leaves this stream at its end; hence the rewind.
            stream.CopyTo(this);
            this.Position = 0;
        }
        public TempFileStream(string file)
        {
            _file = file;

            // FileMode.Create overwrites any existing file at the given path.
            _stream = File.Open(_file, FileMode.Create, FileAccess.ReadWrite, FileShare.None);
        }

        /// <summary>
        /// 指定缓冲区大小，目前这个参数未使用
        /// </summary>
        /// <param name="file"></param>
        /// <param name="buffsize"></param>
        public TempFileStream(string file, int buffsize)
        {
            _file = file;

            _stream = File.Open(_file, FileMode.Create, FileAccess.ReadWrite, FileShare.None);
        }

        /// <summary>
        /// With open false only the empty file is made and no handle is held, so other streams may
        /// open it by Name; it is still deleted on Close.
        /// </summary>
        public TempFileStream(string file, bool open)
        {
            _file = file;
            if (open)
                _stream = File.Open(_file, FileMode.Create, FileAccess.ReadWrite, FileShare.None);
            else
                File.Create(_file).Dispose();
        }

        /// <summary>
        /// Path of the temporary file; null once it is closed.
        /// </summary>
        public string Name
        {
            get { return _file; }
        }

        #region override
        public override void Close()
        {
            if (_stream != null)
            {
                // The handle is released first because an open FileShare.None handle can make
                // File.Delete fail.
                _stream.Close();
                _stream.Dispose();
            }

            if (string.IsNullOrEmpty(_file)) return;
            // A failed delete is not reported and the file stays on disk. In both outcomes _file
            // ends up null.
            try { System.IO.File.Delete(_file); }
            catch (System.Exception exx)
            {
                _file = null;
            }
            finally { _file = null; }
        }
        public override void Flush()
        {
            try
            {
                _stream.Flush();
            }
            catch (Exception exx)
            {
                // If the plain Flush throws, a FileStream gets a second attempt with Flush(true),
                // which also asks the operating system to write its buffers to disk. An exception
                // from that attempt propagates.
                if (_stream is FileStream)
                {
                    FileStream fs = _stream as FileStream;
                    fs.Flush(true);
                }
            }
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            if (_stream is FileStream)
            {
                // The new position is taken before the Flush and returned unchanged.
                long v = _stream.Seek(offset, origin);
                _stream.Flush();
                return v;
            }
            else
            {
                return _stream.Seek(offset, origin);
            }

        }
        public override void SetLength(long value)
        {
            _stream.SetLength(value);
            _stream.Flush();
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            if (_stream is FileStream)
            {
                // The position saved below is the one just after the bytes returned, so restoring
                // it lets the next Read continue right after them.
                int v_s = _stream.Read(buffer, offset, count);
                // Mono's FileStream.Flush drops the read-ahead buffer without moving back: the read position is put back.
                long position = _stream.Position;
                _stream.Flush();
                _stream.Position = position;
                return v_s;
            }
            else
            {
                return _stream.Read(buffer, offset, count);
            }

        }
        public override void Write(byte[] buffer, int offset, int count)
        {
            _stream.Write(buffer, offset, count);
        }
        #endregion

        #region get set

        public override bool CanRead
        {
            get { return _stream.CanRead; }
        }

        public override bool CanSeek
        {
            get { return _stream.CanSeek; }
        }

        public override bool CanWrite
        {
            get { return _stream.CanWrite; }
        }

        public override long Length
        {
            get { return _stream.Length; }
        }

        public override long Position
        {
            get
            {
                return _stream.Position;
            }
            set
            {
                _stream.Position = value;
            }
        }
        #endregion
    }
}

/*
 * Decodes on read: each byte read from the wrapped stream is XORed with one fixed byte, while
 * writes pass through unchanged. XOR with the same byte twice restores the original, so this
 * undoes what XorWriterStream writes with the same key. For key 0x5A, a stored 0x1B reads back as
 * 0x41.
 */
using System.IO;

namespace RaldaZa.Framework.Core.IO
{
    /// <summary>
    /// 异或数据流
    /// </summary>
    public class XorReaderStream : Stream
    {
        private Stream _stream;

        private readonly byte _xorbyte = 0;

        public XorReaderStream(Stream stream, byte xorbyte, bool isCloseRef = true)
        {
            _stream = stream;
            _xorbyte = xorbyte;
            _isCloseRef = isCloseRef;
        }

        public XorReaderStream(byte xorbyte)
        {
            _xorbyte = xorbyte;
        }

        /// <summary>
        /// Stays true for the one-argument constructor; the three-argument constructor overwrites
        /// it with its isCloseRef argument.
        /// </summary>
        private bool _isCloseRef = true;

        #region override
        public override void Close()
        {
            // With isCloseRef false, the wrapped stream stays open for the caller after this
            // wrapper is closed.
            if (_isCloseRef)
            {
                _stream.Close();
            }
        }
        public override void Flush()
        {
            _stream.Flush();
        }

        /// <summary>
        /// XOR maps one byte to one byte, so seeking, Length and Position need no adjustment:
        /// position n here is position n in the wrapped stream.
        /// </summary>
        public override long Seek(long offset, SeekOrigin origin)
        {
            return _stream.Seek(offset, origin);
        }
        public override void SetLength(long value)
        {
            _stream.SetLength(value);
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            int count_r = _stream.Read(buffer, offset, count);

            // Only the count_r bytes actually read are changed, starting at offset. A read of 0 at
            // the end of the stream leaves the buffer untouched.
            for (int i = 0; i < count_r; i++)
            {
                buffer[offset + i] = (byte)(buffer[offset + i] ^ _xorbyte);
            }

            return count_r;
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

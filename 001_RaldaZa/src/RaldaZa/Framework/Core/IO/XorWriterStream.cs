/*
 * Encodes on write: each byte is XORed with one fixed byte before it reaches the wrapped stream,
 * while reads return the stored bytes unchanged. Reading the output back through XorReaderStream
 * with the same key restores the original data. With key 0x5A, 0x41 is stored as 0x1B.
 */
using System.IO;

namespace RaldaZa.Framework.Core.IO
{
    /// <summary>
    /// 异或数据流
    /// </summary>
    public class XorWriterStream : Stream
    {
        private Stream _stream;

        private readonly byte _xorbyte = 0;

        public XorWriterStream(Stream stream, byte xorbyte, bool isCloseRef = true)
        {
            _stream = stream;
            _xorbyte = xorbyte;
            _isCloseRef = isCloseRef;
        }

        public XorWriterStream(byte xorbyte)
        {
            _xorbyte = xorbyte;
        }
        /// <summary>
        /// Stays true for the one-argument constructor; the three-argument constructor sets it from
        /// isCloseRef.
        /// </summary>
        private bool _isCloseRef = true;

        #region override
        public override void Close()
        {
            // With isCloseRef false, closing this wrapper leaves the wrapped stream open.
            if (_isCloseRef)
            {
                _stream.Close();
            }
        }
        public override void Flush()
        {
            _stream.Flush();
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            // Forwards directly because the encoding works byte for byte: position n here is
            // position n in the wrapped stream.
            return _stream.Seek(offset, origin);
        }
        public override void SetLength(long value)
        {
            _stream.SetLength(value);
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            // Returns the stored bytes as they are, still encoded.
            return _stream.Read(buffer, offset, count);
        }
        public override void Write(byte[] buffer, int offset, int count)
        {
            // The encoded bytes go into a separate array, so the caller's buffer keeps the original ones.
            byte[] encoded = new byte[count];
            // Input byte offset + i becomes encoded[i]. A count of 0 writes an empty array.
            for (int i = 0; i < count; i++)
            {
                encoded[i] = (byte)(buffer[offset + i] ^ _xorbyte);
            }

            _stream.Write(encoded, 0, count);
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

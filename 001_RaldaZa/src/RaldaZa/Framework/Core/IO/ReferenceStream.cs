/*
 * Wraps another stream and forwards reads, writes, flushes, SetLength, Length and the Can* checks
 * to it. Position always reports 0 and ignores assignments, Seek is a no-op that returns 0, and
 * Close does nothing. The wrapped stream therefore stays open after a consumer closes the wrapper,
 * and this class never moves its position.
 */
using System.IO;

namespace RaldaZa.Framework.Core.IO
{
    /// <summary>
    /// 设计流 将一个的流作为引用，从0位置读取数据
    /// 以此达到将一个流传入后 从0位置开始读取数据
    /// 
    /// 引用流 设计思想 ： 
    /// 为了解决压缩算法将一个流压缩到另一个流后 只能从输出流的当前位置读取数据的问题。
    /// 
    /// 使用方法：
    /// stream2 = new ReferenceStream(stream1);
    /// 然后将 stream2传入压缩算法的输出流
    /// 
    /// 压缩解压 后可以将stream2从0位置开始读取数据
    /// </summary>
    public class ReferenceStream : Stream
    {
        /// <summary>
        /// The wrapped stream; it is set once in the constructor and every forwarding member reads
        /// it.
        /// </summary>
        private Stream _stream;

        public ReferenceStream(Stream stream)
        {
            _stream = stream;
        }

        #region override
        /// <summary>
        /// Left empty so that closing the wrapper does not close the wrapped stream, which the
        /// caller still owns.
        /// </summary>
        public override void Close()
        {

        }
        public override void Flush()
        {
            _stream.Flush();
        }

        /// <summary>
        /// Ignores offset and origin and leaves the wrapped stream where it is.
        /// </summary>
        public override long Seek(long offset, SeekOrigin origin)
        {
            return 0;
        }
        public override void SetLength(long value)
        {
            _stream.SetLength(value);
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            return _stream.Read(buffer, offset, count);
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

        /// <summary>
        /// Reads 0 whatever the wrapped stream's position is, and any value assigned is discarded.
        /// </summary>
        public override long Position
        {
            get
            {
                return 0;
            }
            set
            {

            }
        }
        #endregion

    }
}

/*
 * Wraps a target stream for writing objects, optionally putting a Deflate compressor in front of
 * it; Dispose finishes the compressed data and closes the target only when closeStream was set.
 */
using System;
using System.IO;
using System.IO.Compression;

namespace RaldaZa.Framework.Core
{
    /// <summary>
    /// 对象写入用的流包装：compress 为真时经 Deflate 压缩写入底层流；释放时收尾压缩，closeStream 为真时关闭底层流
    /// </summary>
    public class GoObjStreamWrapper : IDisposable
    {
        private readonly Stream _baseStream;
        private readonly bool _closeStream;

        public GoObjStreamWrapper(Stream stream, bool compress, bool closeStream, object owner)
        {
            _baseStream = stream;
            _closeStream = closeStream;
            Owner = owner;
            // leaveOpen is true so disposing the compressor flushes its final block without
            // closing the base stream, leaving that decision to _closeStream.
            Stream = compress ? new DeflateStream(stream, CompressionMode.Compress, true) : stream;
        }

        public Stream Stream { get; private set; }

        public object Owner { get; private set; }

        public void Dispose()
        {
            if (Stream != _baseStream)
                Stream.Dispose();
            if (_closeStream)
                _baseStream.Dispose();
        }
    }
}

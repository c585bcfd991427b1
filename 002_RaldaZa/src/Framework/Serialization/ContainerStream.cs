/*
 * Read-only Stream wrapper that forwards position, length, seeking and flushing to a contained
 * stream and refuses any write or length change. Derived classes supply Read and reach the inner
 * stream through the ContainedStream property.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using RaldaZa.Framework.Extension;

namespace RaldaZa.Framework.Serialization
{
    #region class: ContainerStream

    /// <summary>
    /// System.IO.Stream with a container message.
    /// </summary>
    public abstract class ContainerStream : Stream
    {
        private Stream _containedStream;

        /// <summary>
        /// Keeps the given stream without checking it; if it is null, every forwarded member throws
        /// NullReferenceException.
        /// </summary>
        protected ContainerStream(Stream containedStream)
        {
            _containedStream = containedStream;
        }

        /// <summary>
        /// Reports the inner stream's ability, so wrapping an unreadable stream shows up here too.
        /// </summary>
        public override bool CanRead { get { return _containedStream.CanRead; } }

        public override bool CanSeek { get { return _containedStream.CanSeek; } }

        public override long Length { get { return _containedStream.Length; } }

        /// <summary>
        /// Setting Position moves the contained stream directly, so derived Read code sees the same
        /// offset.
        /// </summary>
        public override long Position
        {
            get { return _containedStream.Position; }
            set { _containedStream.Position = value; }
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            return _containedStream.Seek(offset, origin);
        }

        /// <summary>
        /// Forwarded even though this stream never writes, so data buffered on the inner stream
        /// still gets pushed.
        /// </summary>
        public override void Flush()
        {
            _containedStream.Flush();
        }

        /// <summary>
        /// The contained stream is only read through this one.
        /// </summary>
        public override void SetLength(long value)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Throws NotSupportedException like SetLength, which matches CanWrite returning false.
        /// </summary>
        public override void Write(byte[] buffer, int offset, int count)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Gives derived classes the inner stream to read from; with no setter, the wrapped stream
        /// stays fixed from construction.
        /// </summary>
        protected Stream ContainedStream
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _containedStream; }
        }

        #region interface IDispose, System.IO.Stream

        public override bool CanWrite
        {
            // Returns false, so code that checks CanWrite before writing gets a plain refusal.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return false; }
        }

        #endregion

    }

    #endregion
}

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
        /// <summary>
        /// Stream being wrapped; ContainedStream returns null until it is assigned.
        /// </summary>
        private Stream _containedStream;

        protected Stream ContainedStream
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _containedStream; }
        }

        #region interface IDispose, System.IO.Stream

        public override bool CanWrite
        {
            // Throws instead of returning false, so code that checks CanWrite before writing gets
            // NotSupportedException, not a plain refusal.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { throw new NotSupportedException(); }
        }

        #endregion

    }

    #endregion
}

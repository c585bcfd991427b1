/*
 * Event data that exposes an I/O operation type and a position as get-only properties.
 */
using System;

namespace RaldaZa.Framework.Core.Base
{
    public sealed class IOEventArgs : EventArgs
    {
        public IOOperationType IOOperationType { get; }

        public long Position { get; }

        private IOOperationType operationType;

        private long position;

        private int count;
    }
}

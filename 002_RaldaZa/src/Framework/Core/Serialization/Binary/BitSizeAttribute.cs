/*
 * Attribute allowed at most once on a property or field. It stores one int size, which is hidden
 * from the debugger.
 */
using System;
using System.Diagnostics;

namespace RaldaZa.Framework.Core.Serialization.Binary
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public class BitSizeAttribute : Attribute
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private int _mSize;
    }
}

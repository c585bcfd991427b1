using System;

namespace RaldaZa.Framework.Core
{
    /// <summary>
    /// What a client may do with a protected file; the flags are kept in RcCryptInfo.RcType.
    /// </summary>
    [Flags]
    public enum enumRcCryptAccessMode
    {
        None = 0,
        ClientCanNotRead = 1,
    }
}

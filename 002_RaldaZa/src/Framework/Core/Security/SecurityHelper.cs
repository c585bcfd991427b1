/*
 * Static class whose ThreadStatic MD5 field holds a separate value on each thread.
 */
using System;
using System.Security.Cryptography;

namespace RaldaZa.Framework.Core.Security
{
    /// <summary>
    ///     安全相关的处理
    /// </summary>
    public static class SecurityHelper
    {
        [ThreadStatic] private static MD5 _mMd5;
    }
}

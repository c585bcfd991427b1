/*
 * A sealed exception that carries only the message passed to its constructor and nothing else.
 */
using System;

namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 文件兼容性异常,在数据库兼容性校验时抛出
    /// </summary>
    public sealed class FileCompatibleException : Exception
    {
        public FileCompatibleException(string msg)
            : base(msg)
        {
        }
    }
}

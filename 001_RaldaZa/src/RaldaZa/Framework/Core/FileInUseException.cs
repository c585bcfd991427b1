/*
 * Two IOException types for file failures, one for a file that is in use or cannot be opened and
 * one for a failed write; each keeps the path in FileName, puts it after a fixed prefix in the
 * message, and carries the underlying exception as inner.
 */
using System;
using System.IO;

namespace RaldaZa.Framework.Core
{
    /// <summary>
    /// 文件被占用(或无法打开)时抛出
    /// </summary>
    [Serializable]
    public class FileInUseException : IOException
    {
        public FileInUseException(string file, Exception inner)
            : base("文件被占用: " + file, inner)
        {
            FileName = file;
        }

        public string FileName { get; private set; }
    }

    /// <summary>
    /// 写文件出错时抛出
    /// </summary>
    [Serializable]
    public class WriteFileException : IOException
    {
        public WriteFileException(string file, Exception inner)
            : base("写文件出错: " + file, inner)
        {
            FileName = file;
        }

        public string FileName { get; private set; }
    }
}

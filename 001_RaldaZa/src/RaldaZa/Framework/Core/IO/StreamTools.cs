/*
 * Chooses where temporary buffer data lives. It uses memory when IsUseMemory is set or enough
 * physical memory is free, and otherwise a TempFileStream on disk. The byte-array overload fills
 * such a stream and rewinds it.
 */
using System.IO;
using System;

namespace RaldaZa.Framework.Core.IO
{
    /// <summary>
    /// 流工具类
    /// </summary>
    public static class StreamTools
    {
        /// <summary>
        /// 返回 true 一律 使用内存流存储数据
        /// </summary>
        public static bool IsUseMemory = false;

        /// <summary>
        /// 新建一个数据流,
        /// </summary>
        /// <returns></returns>
        public static Stream NewBufferStream()
        {
            Stream stream = null;
            if (IsUseMemory)
            {
                try
                {
                    stream = new MemoryStream();
                    return stream;
                }
                catch (System.Exception exx)
                {
                    throw exx;
                }
            }
            // The threshold is 50 * 1024 * 1024 = 52,428,800: a reading of 52,428,799 picks the
            // temp file, and 52,428,800 or more picks memory.
            long available = PhysicalMemory.Win32.GetAvailablePhysicalMemory();

            if (available < 50 * 1024 * 1024)
            {
                stream = new TempFileStream();
            }
            else
            {
                stream = new MemoryStream();
            }
            return stream;
        }

        public static Stream NewBufferStream(byte[] bytes)
        {
            // An empty array gets a new empty stream, already at position 0.
            if (bytes.Length == 0)
            {
                return NewBufferStream();
            }
            Stream ms = NewBufferStream();

            ms.Write(bytes, 0, bytes.Length);

            // Rewound so the caller reads the bytes just written from the start.
            ms.Position = 0;

            return ms;
        }
    }
}

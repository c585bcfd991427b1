using System;
using System.IO; 

namespace RaldaZa.BinarySerializer.IO
{
    /// <summary>
    /// 流读取辅助方法。
    /// </summary>
    internal abstract class StreamReadHelper
    {
        /// <summary>
        /// Reads a sequence of bytes from the stream and advances the position
        //     within the stream by the number of bytes read.
        /// </summary>
        /// <param name="input">The input stream instance.</param>
        /// <param name="buffer">An array of bytes. When this method returns, the buffer contains
        //     the specified byte array with the values between offset and (offset +
        //     count - 1) replaced by the bytes read from the current source.</param>
        /// <param name="countPerRead">读取的数量，为0时一次读取，为-1时全部读取，其他值表示每次读取多少。</param>
        /// <returns>
        ///     The total number of bytes read into the buffer. This might be less
        //     than the number of bytes requested if that number of bytes are not currently
        //     available, or zero if the end of the stream is reached.
        /// </returns>
        public static long Read(Stream input, byte[] buffer, int countPerRead = 1)
        {
            // A single Read call may return fewer bytes than the buffer length.
            if (0 == countPerRead)
            {
                return input.Read(buffer, 0, buffer.Length);
            }

            int n = 0, totalRead = 0;
            // -1 asks for the whole remaining buffer on each call.
            int bytes2Read = countPerRead == -1 ? buffer.Length : countPerRead;

            // The loop ends when Read returns 0: at end of stream, or once the buffer is full and
            // 0 bytes are requested. For example, a 10-byte buffer with countPerRead 4 reads 4, 4,
            // 2 and then 0.
            while ((n = input.Read(buffer, totalRead, Math.Min(bytes2Read, buffer.Length - totalRead))) > 0)
            {
                totalRead += n;
            }

            // This is less than the buffer length only if the stream ended first.
            return totalRead;
        }

    }
}

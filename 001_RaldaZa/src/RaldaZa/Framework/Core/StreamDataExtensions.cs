using System.IO;

namespace RaldaZa.Framework.Core
{
    public static class StreamDataExtensions
    {
        /// <summary>
        /// Reads count bytes from offset on; fewer come back only when the stream ends first. The
        /// position is left after the bytes read.
        /// </summary>
        public static byte[] ReadData(this Stream stream, long offset, int count)
        {
            stream.Seek(offset, SeekOrigin.Begin);
            byte[] buffer = new byte[count];
            int total = 0;
            while (total < count)
            {
                int read = stream.Read(buffer, total, count - total);
                if (read <= 0)
                {
                    break;
                }
                total += read;
            }
            if (total < count)
            {
                System.Array.Resize(ref buffer, total);
            }
            return buffer;
        }
    }
}

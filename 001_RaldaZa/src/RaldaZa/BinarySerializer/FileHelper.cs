using System.IO;

namespace RaldaZa.BinarySerializer
{
    /// <summary>
    /// File reading the serializer's file operations share.
    /// </summary>
    internal static class FileHelper
    {
        /// <summary>
        /// The whole file, read while other programs may keep it open.
        /// </summary>
        public static byte[] ReadFileToBuffer(string filePath)
        {
            using (var stream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                var buffer = new byte[stream.Length];
                int read = 0;
                while (read < buffer.Length)
                {
                    int n = stream.Read(buffer, read, buffer.Length - read);
                    if (n == 0)
                    {
                        break;
                    }
                    read += n;
                }
                return buffer;
            }
        }
    }

    /// <summary>
    /// Number parsing of the serializer's file operations.
    /// </summary>
    internal static class StringNumberExtensions
    {
        /// <summary>
        /// The text as a whole number; 0 when it is not one.
        /// </summary>
        public static int ToInt32(this string text)
        {
            int value;
            return int.TryParse(text, out value) ? value : 0;
        }
    }
}

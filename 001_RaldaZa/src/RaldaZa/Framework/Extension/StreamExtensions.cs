using System.IO;

namespace RaldaZa.Framework.Extension
{
    /// <summary>
    /// 数据流的扩展方法
    /// </summary>
    public static class StreamExtensions
    {
        /// <summary>
        /// 把 bytes 全部写入数据流
        /// </summary>
        public static void Write(this Stream stream, byte[] bytes)
        {
            stream.Write(bytes, 0, bytes.Length);
        }
    }
}

using System;

namespace RaldaZa.Framework.Core
{
    /// <summary>
    /// 文件内容的转换
    /// </summary>
    public static class FileUtils
    {
        public static string ToBase64(byte[] bytes)
        {
            return Convert.ToBase64String(bytes);
        }

        public static byte[] FromBase64(string text)
        {
            return Convert.FromBase64String(text);
        }
    }
}

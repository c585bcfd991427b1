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

        /// <summary>
        /// True: the history projects are read from the local history folder, not from a file service.
        /// </summary>
        public static bool IsLocalGcServer { get; set; } = true;

        /// <summary>
        /// The file service the history projects come from when they are not local (none is joined here).
        /// </summary>
        public static FilePushClient WinServicePushClient { get; set; } = new FilePushClient();

        /// <summary>
        /// Opens a file of the given service for reading.
        /// </summary>
        public static System.IO.Stream GetFileStream(string path, FileServiceType serviceType, FileType fileType)
        {
            return System.IO.File.OpenRead(path);
        }
    }
}

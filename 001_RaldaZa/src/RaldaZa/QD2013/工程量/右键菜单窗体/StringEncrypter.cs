/*
 * Wraps the framework's string compression for stored form settings, passing through values that
 * look uncompressed.
 */
using RaldaZa.Framework.Extension;

namespace RaldaZa.QD2013.工程量.右键菜单窗体
{
    /// <summary>
    /// 窗体设置的存取：存时压缩（StringExtension.Compress）；取时解压，未压缩的文本（如缺省的设置）原样取
    /// </summary>
    public static class StringEncrypter
    {
        public static string Compress(string text)
        {
            return text.Compress();
        }

        public static string Decompress(string text)
        {
            // Null, empty, or text containing a pipe is returned unchanged.
            if (string.IsNullOrEmpty(text) || text.Contains("|"))
                return text;
            return text.Decompress();
        }
    }
}

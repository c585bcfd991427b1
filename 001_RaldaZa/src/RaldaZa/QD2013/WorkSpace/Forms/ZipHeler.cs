/*
 * Extracts the first entry of a password-protected zip archive into one target file, byte by byte.
 */
using ICSharpCode.SharpZipLib.Zip;
using System.IO;

namespace RaldaZa.QD2013.WorkSpace.Forms
{
    /// <summary>
    /// 解压缩
    /// </summary>
    public static class ZipHeler
    {
        //压缩密码
        private static readonly string passWord = "<zip-password>";

        /// <summary>
        /// 解压文件
        /// </summary>
        /// <param name="GzipFile">要解压的.zip文件路径</param>
        /// <param name="targetPath">解压位置</param>
        public static void Decompress(string GzipFile, string targetPath)
        {
            using (ZipInputStream inputStream = new ZipInputStream(File.Open(GzipFile, FileMode.Open)))
            {
                inputStream.Password = passWord;
                // Only the first entry is read; any others are ignored.
                inputStream.GetNextEntry();
                // FileMode.Create overwrites an existing target.
                using (FileStream fileSteam = File.Open(targetPath, FileMode.Create, FileAccess.Write))
                {
                    // ReadByte returns -1 at the end of the entry, which ends the loop.
                    int b = inputStream.ReadByte();
                    while (b >= 0)
                    {
                        fileSteam.WriteByte((byte)b);
                        b = inputStream.ReadByte();
                    }
                    fileSteam.Flush();
                }
            }
        }
    }

}

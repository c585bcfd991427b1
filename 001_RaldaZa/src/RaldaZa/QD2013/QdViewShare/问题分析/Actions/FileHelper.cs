using System.Security.Cryptography;
using System.Text;

namespace RaldaZa.QD2013.QdViewShare.问题分析.Actions
{
    /// <summary>
    /// What a saved template records about its file.
    /// </summary>
    public static class FileHelper
    {
        /// <summary>
        /// The MD5 of the bytes, as lower-case hexadecimal.
        /// </summary>
        public static string GeFileMd5(byte[] bytes)
        {
            using (MD5 md5 = MD5.Create())
            {
                StringBuilder sb = new StringBuilder();
                foreach (byte b in md5.ComputeHash(bytes))
                    sb.Append(b.ToString("x2"));
                return sb.ToString();
            }
        }
    }
}

using System.Security.Cryptography;
using System.Text;

namespace RaldaZa.Secure
{
    public static partial class JjSeUtils
    {
        /// <summary>
        /// The MD5 of the text's UTF-8 bytes as 32 hex digits.
        /// </summary>
        private static string MD5Encrypt(string text)
        {
            using (var md5 = MD5.Create())
            {
                var sb = new StringBuilder(32);
                foreach (byte b in md5.ComputeHash(Encoding.UTF8.GetBytes(text)))
                {
                    sb.Append(b.ToString("X2"));
                }
                return sb.ToString();
            }
        }
    }
}

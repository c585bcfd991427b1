using System.Security.Cryptography;
using System.Text;

namespace RaldaZa.Framework.Core
{
    /// <summary>
    /// Hashes the framework stores instead of passwords.
    /// </summary>
    public static class CryptHelper
    {
        public static class Crypt
        {
            /// <summary>
            /// The MD5 of the text's UTF-8 bytes as 32 upper-case hex digits.
            /// </summary>
            public static string MD5(string text)
            {
                using (var md5 = System.Security.Cryptography.MD5.Create())
                {
                    byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(text));
                    var sb = new StringBuilder(hash.Length * 2);
                    foreach (byte b in hash)
                    {
                        sb.Append(b.ToString("X2"));
                    }
                    return sb.ToString();
                }
            }
        }
    }
}

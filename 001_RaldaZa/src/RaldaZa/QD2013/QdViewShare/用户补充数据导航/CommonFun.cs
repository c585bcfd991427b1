/*
 * Derives a material code from text. The code is "ZX" followed by the first 5 bytes of the text's
 * UTF-8 MD5 hash.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace RaldaZa.QD2013.QdViewShare.用户补充数据导航
{
    /// <summary>
    /// 用户补充数据的公用做法
    /// </summary>
    public static class CommonFun
    {
        /// <summary>
        /// 由一段文字得出资材编码：“ZX”加其 MD5 的前 10 个十六进制字符（同一段文字得同一编码）
        /// </summary>
        public static string CreateZxCode(string text)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(text ?? string.Empty));
                // The 5 bytes become 10 uppercase hex digits, so the code is always 12 characters
                // long. Null text hashes the same as an empty string.
                return "ZX" + string.Concat(hash.Take(5).Select(b => b.ToString("X2")));
            }
        }
    }
}

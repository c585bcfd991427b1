/*
 * Signs a string by appending a fixed key and passing the result to MD5Encrypt. A signature is
 * verified by recomputing it, upper-casing it and comparing every character position instead of
 * stopping at the first mismatch.
 */
using System;
using System.Linq;
using System.Security.Cryptography;

namespace RaldaZa.Secure
{
    /// <summary>
    /// 加签/验签实现
    /// </summary>
    public static partial class JjSeUtils
    {
        private static string DefaultSign1(string str)
        {
             SymmetricAlgorithm sap = SymmetricAlgorithm.Create("RijndaelManaged");

            sap.GenerateIV();

            string bytesStr =  string.Join(",", sap.IV);

            string strBase64=  RaldaZa.Framework.Common.BaseHelper.Base64ToString(bytesStr);

            string strOrg =  RaldaZa.Framework.Common.BaseHelper.StringToBase64(strBase64);

            return bytesStr;
        }

        private static bool DefaultVerify1(string str, string sign)
        {
            var dstr = DefaultSign(str).ToUpper();
            var flag = SignFixedTimeEquals(dstr, sign);
            return flag;
        }

        /// <summary>
        /// Two nulls are equal, and one null is not. The length XOR makes any length difference
        /// nonzero, and OR-ing each character XOR keeps the result nonzero after any mismatch. For
        /// example, ABC against ABD gives 'C'^'D' = 7, which is false.
        /// </summary>
        private static bool SignFixedTimeEquals(string a, string b)
        {
            if (a == null || b == null)
            {
                return a == b;
            }
            int diff = a.Length ^ b.Length;
            for (int i = 0; i < a.Length && i < b.Length; i++)
            {
                diff |= a[i] ^ b[i];
            }
            return diff == 0;
        }

        public static string DefaultSign(string str)
        {
            string key = "SIGN_KEY_PLACEHOLDER";
            return MD5Encrypt(str + key);
        }

        public static bool DefaultVerify(string str, string sign)
        {
            // The recomputed sign is upper-cased and the comparison is case-sensitive, so only an
            // upper-case sign verifies.
            var dstr = DefaultSign(str).ToUpper();
            var flag = SignFixedTimeEquals(dstr, sign);
            return flag;
        }
    }
}

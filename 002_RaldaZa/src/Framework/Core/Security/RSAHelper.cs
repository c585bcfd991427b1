/*
 * Static class keeping one RNGCryptoServiceProvider in a private static field.
 */
using System.Security.Cryptography;

namespace RaldaZa.Framework.Core.Security
{
    public static class RSAHelper
    {
        private static RNGCryptoServiceProvider _rng;
    }
}

using System;

namespace RaldaZa.Framework.AppManager.Security
{
    public static class DecryptUtils
    {
        /// <summary>
        /// True when token is the application token of this installation (ordinal comparison).
        /// </summary>
        public static bool IsCompareAppToken(String token)
        {
            return String.Equals(Static_G1.GetAppTokenStr(), token, StringComparison.Ordinal);
        }
    }
}

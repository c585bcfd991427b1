using System;
using System.Text;

namespace RaldaZa.Framework.Common
{
    /// <summary>
    /// Base64 forms of text (UTF-8).
    /// </summary>
    public static class BaseHelper
    {
        /// <summary>
        /// The text a Base64 string encodes.
        /// </summary>
        public static string Base64ToString(string base64)
        {
            return Encoding.UTF8.GetString(Convert.FromBase64String(base64));
        }

        /// <summary>
        /// The Base64 string of a text.
        /// </summary>
        public static string StringToBase64(string text)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(text));
        }
    }
}

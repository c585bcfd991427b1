using System;

namespace RaldaZa.Framework.Extension
{
    /// <summary>
    /// Argument and state checks that throw with a formatted message.
    /// </summary>
    public static class Ensure
    {
        /// <summary>
        /// Throws ArgumentNullException with the message string.Format(format, args) when value is null.
        /// </summary>
        public static void IsNotNull(object value, string format, params object[] args)
        {
            if (value == null)
                throw new ArgumentNullException(nameof(value), string.Format(format, args));
        }
    }
}

using System;

namespace RaldaZa.Framework.Core
{
    /// <summary>
    /// Checks a condition the caller relies on and stops with an ArgumentException when it does
    /// not hold.
    /// </summary>
    public static class Guard
    {
        public static void Assert(bool condition)
        {
            Assert(condition, "condition");
        }

        /// <summary>
        /// message names the condition that failed, as in "gWriter != null".
        /// </summary>
        public static void Assert(bool condition, string message)
        {
            if (!condition)
            {
                throw new ArgumentException("Assertion failed: " + message);
            }
        }
    }
}

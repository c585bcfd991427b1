namespace RaldaZa.Framework.Core.Res
{
    /// <summary>
    /// Shared resource values.
    /// </summary>
    public static class ResSvr
    {
        /// <summary>
        /// The characters that separate the parts of a dotted name.
        /// </summary>
        public static char[] DOT_PERIOD = new char[] { '.' };
    }
}

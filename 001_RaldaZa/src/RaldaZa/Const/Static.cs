namespace RaldaZa.Const
{
    /// <summary>
    /// Texts the calculation shows, by the program's channel.
    /// </summary>
    public static class Static
    {
        /// <summary>
        /// The text as this channel names it; the program has one channel, so the text is returned as given.
        /// </summary>
        public static string ReplaceChanl(string text)
        {
            return text;
        }
    }
}

namespace RaldaZa.QD2013.Util
{
    /// <summary>
    /// Text helpers of the fingerprint records (MyGcLogInfo).
    /// </summary>
    public static class StrUtil
    {
        /// <summary>
        /// The list of network addresses as it is written into a record: as given, like
        /// RyjxxHelper.GetFormatMacs, with null as empty text.
        /// </summary>
        public static string GenFormatString(string text)
        {
            return text ?? string.Empty;
        }
    }
}

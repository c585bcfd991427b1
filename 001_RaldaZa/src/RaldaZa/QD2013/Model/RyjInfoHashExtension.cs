namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// The hash the log records (RyjInfoLogByTimeBaseElement.GetHashcode2) take of the text of
    /// their fields: 32-bit FNV-1a over the text's UTF-16 code units, the same on every machine
    /// and run.
    /// </summary>
    public static class RyjInfoHashExtension
    {
        public static uint Hashcode(this string text)
        {
            uint hash = 2166136261;
            if (text != null)
            {
                foreach (char c in text)
                {
                    hash = unchecked((hash ^ c) * 16777619);
                }
            }
            return hash;
        }
    }
}

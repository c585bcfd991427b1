namespace RaldaZa.QD2013.WorkSpace
{
    /// <summary>
    /// A cell's text as the fee lists keep it: parts joined by "||" (kind||name||file).
    /// </summary>
    public class QDString
    {
        private readonly string text;

        public QDString(object value)
        {
            text = value == null ? string.Empty : value.ToString();
        }

        public bool Contains(string part)
        {
            return text.Contains(part);
        }

        /// <summary>
        /// The parts between the "||" marks.
        /// </summary>
        public string[] SplitString()
        {
            return text.Split(new[] { "||" }, System.StringSplitOptions.None);
        }
    }
}

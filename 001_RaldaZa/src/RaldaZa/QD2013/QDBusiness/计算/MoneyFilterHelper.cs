namespace RaldaZa.QD2013.QDBusiness.计算
{
    /// <summary>
    /// Money text made readable as a number.
    /// </summary>
    public static class MoneyFilterHelper
    {
        /// <summary>
        /// The text without currency signs, group separators and spaces; with keepSign false a leading "+" is dropped too.
        /// </summary>
        public static string Filter(string text, bool keepSign)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }
            string result = text.Replace("¥", "").Replace("￥", "").Replace("元", "").Replace(",", "").Replace("，", "").Trim();
            if (!keepSign && result.StartsWith("+"))
            {
                result = result.Substring(1);
            }
            return result;
        }
    }
}

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Values read from text.
    /// </summary>
    public static class DataConvert
    {
        /// <summary>
        /// The whole number the value reads as; 0 for null or text that is no whole number.
        /// </summary>
        public static int ToInt32(object value)
        {
            int number;
            return value != null && int.TryParse(value.ToString().Trim(), out number) ? number : 0;
        }
    }
}

namespace RaldaZa.QD2013.工程量.Controls
{
    /// <summary>
    /// 字段选择的文本工具
    /// </summary>
    public static class Methods
    {
        /// <summary>
        /// The separator of a field list such as FieldSelection.FieldStr, which joins the chosen fields with ','.
        /// </summary>
        public static char[] Commas()
        {
            return new[] { ',' };
        }
    }
}

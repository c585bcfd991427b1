namespace RaldaZa.QD2013.Resources
{
    /// <summary>
    /// Names the windows write on XML elements.
    /// </summary>
    public static class Strings
    {
        /// <summary>
        /// The attribute that marks an element as chosen (its value "true" or "false").
        /// </summary>
        public const string 是否询价材料 = "是否询价材料";
    }
}

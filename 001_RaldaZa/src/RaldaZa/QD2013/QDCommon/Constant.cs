namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// Values kept for the session.
    /// </summary>
    public static class Constant
    {
        /// <summary>
        /// The module settings read last; null (after a restore of the defaults) has them read
        /// again.
        /// </summary>
        public static object ModuleSetting { get; set; }
    }
}

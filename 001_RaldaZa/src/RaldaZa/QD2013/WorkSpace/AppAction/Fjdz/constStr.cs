namespace RaldaZa.QD2013.WorkSpace.AppAction
{
    /// <summary>
    /// Column and key names of the exchange-file data tables (the budget data the exports write,
    /// and the link-type table of the system's base data).
    /// </summary>
    public static class constStr
    {
        /// <summary>数量</summary>
        public const string sl_Key = "sl";
        public const string gljgID_Key = "gljgID";
        public const string textBox6_Key = "textBox6";
        public const string SName_Key = "SName";
        public const string XjGczt = "XjGczt";
        /// <summary>The tag a project tree carries once it has been worked out anew (单位工程的重新计算).</summary>
        public const string DL = "DL";
    }
}

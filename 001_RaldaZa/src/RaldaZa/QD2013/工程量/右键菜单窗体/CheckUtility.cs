namespace RaldaZa.QD2013.工程量.右键菜单窗体
{
    /// <summary>
    /// The conditions the bill merge window keeps ticked between its openings (code, name, unit, price, features).
    /// </summary>
    public static class CheckUtility
    {
        public static bool PropBh { get; set; }
        public static bool PropMc { get; set; }
        public static bool PropDw { get; set; }
        public static bool PropDj { get; set; }
        public static bool PropXmtz { get; set; }
    }
}

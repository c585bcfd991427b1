namespace RaldaZa.QD2013.QdViewShare.费用项调整
{
    /// <summary>
    /// A project's settings of the fee adjustment check: not to inspect (D17001), to reset
    /// (D17002), to check the cost summary after resetting (D17007), to guide first (D17004),
    /// project information imported (D17005), and to check after the fee adjustment (D16034).
    /// </summary>
    public class SoftSettingObject
    {
        public bool D17001 { get; set; }
        public bool D17002 { get; set; }
        public bool D17004 { get; set; }
        public bool D17005 { get; set; }
        public bool D17007 { get; set; }
        public bool D16034 { get; set; }
    }
}

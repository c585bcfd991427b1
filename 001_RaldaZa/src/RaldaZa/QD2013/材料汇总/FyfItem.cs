namespace RaldaZa.QD2013.材料汇总
{
    /// <summary>
    /// A fee item: its category (fylb), type and tax rate (sl, %).
    /// </summary>
    public class FyfItem
    {
        public string fylb { get; set; }

        public string fyType { get; set; }

        public double sl { get; set; }
    }
}

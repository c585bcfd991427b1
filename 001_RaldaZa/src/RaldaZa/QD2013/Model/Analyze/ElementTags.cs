namespace RaldaZa.QD2013.Model.Analyze
{
    /// <summary>
    /// What an analysis item keeps of the bill item it was made for (QdAnalzeItem.TagObj).
    /// </summary>
    public class XmItemTag : QdAnalzeItem
    {
        public string Code { get; set; }
        public string Unit { get; set; }
        public double Quantity { get; set; }
        public double Amount { get; set; }
    }

    /// <summary>
    /// What an analysis item keeps of the line (消耗量) it was made for.
    /// </summary>
    public class HLItemTag : XmItemTag
    {
    }

    /// <summary>
    /// A quantity (工程量) element of the analysis made from a rule of a bill item (its CoreRule's XmGuid).
    /// </summary>
    public class GclItemTag : XmItemTag
    {
        public new EleRule CoreRule { get; set; }
    }
}

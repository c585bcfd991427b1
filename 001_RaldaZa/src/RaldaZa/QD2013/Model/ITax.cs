namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// A project setting that can price by the unit price before tax only (仅税前单价计费).
    /// </summary>
    public interface ITax
    {
        bool OnlyUseBeforePriceCalc { get; set; }
    }
}

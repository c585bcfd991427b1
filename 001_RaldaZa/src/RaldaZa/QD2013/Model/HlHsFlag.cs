namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Conversion state of a ration item's amount; its number is written as the coefficient
    /// expression of an item that no conversion changed.
    /// </summary>
    public enum HlHsFlag
    {
        /// <summary>
        /// The rated amount, unchanged (coefficient 1).
        /// </summary>
        RataedHs = 1,
    }
}

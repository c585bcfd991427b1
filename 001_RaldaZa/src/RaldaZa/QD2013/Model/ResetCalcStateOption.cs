namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// What made an element's calculated values stale (Element.ResetCalcState).
    /// </summary>
    public enum ResetCalcStateOption
    {
        /// <summary>The safety and civilised construction fee (安全文明施工费) changed.</summary>
        ByAqwmsgf
    }
}

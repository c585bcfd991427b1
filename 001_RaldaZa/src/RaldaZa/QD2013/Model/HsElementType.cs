namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// The kind of element a conversion coefficient of DeHs applies to (DeHs.GetHs).
    /// </summary>
    public enum HsElementType
    {
        /// <summary>
        /// The material lines (HL items) of a quota item.
        /// </summary>
        HlItem = 1,
    }
}

namespace RaldaZa.QD2013.QDBusiness.材料指引
{
    public enum FilterRange
    {
        All,
        BH,
        MC,
        GG,
    }

    /// <summary>
    /// Contain is 0 and therefore the default way of matching.
    /// </summary>
    public enum MatchRange
    {
        Contain,
        StartWith,
        Equal,
    }
}

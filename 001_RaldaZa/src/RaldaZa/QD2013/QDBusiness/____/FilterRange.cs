namespace RaldaZa.QD2013.QDBusiness.材料指引
{
    public enum FilterRange
    {
        All,
        BH,
        MC,
        GG,
        SearchLb,
        SearchKind,
        SearchCode,
        SearchName,
        SearchGg,
        SearchDw,
        SearchPrice,
        SearchAmount,
        SearchFee,
        SearchTzxx,
        SearchRelQdmc,
        SearchXm,
        SearchQdTz,
        SearchTzfl,
        SearchRelMatched,
        SearchGzq,
        SearchFl,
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

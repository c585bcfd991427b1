/*
 * Two enums: FilterRange names the field or scope a filter uses, and MatchRange names how text is
 * compared.
 */
namespace RaldaZa.QD2013.QDBusiness.材料指引
{
    public enum FilterRange
    {
        /// <summary>
        /// All is 0, so a default FilterRange is All.
        /// </summary>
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
        /// <summary>
        /// Values are implicit, so this member is 21 and the next is 22; inserting a member above
        /// shifts both.
        /// </summary>
        当前单位工程,
        当前建设项目,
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

namespace QB.Model
{
    /// <summary>
    /// What a catalog holds; All matches every catalog when catalogs are picked by type.
    /// </summary>
    public enum ElementType
    {
        All,
        Invitation,
        NonCompeteFee,
        ReserveFee,
    }
}

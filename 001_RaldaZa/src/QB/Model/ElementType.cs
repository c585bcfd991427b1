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
        /// <summary>
        /// 分部分项工程(建筑工程版): the bill part of a unit project.
        /// </summary>
        XmGcFbfxItemBuildingVersion,
    }
}

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Kinds of consumption (HL) items, by name: HLItem.HLTYPE holds the name as text.
    /// </summary>
    public enum HlType
    {
        /// <summary>预总工机械费用: the machinery cost items of the pre-total works.</summary>
        预总工机械费用,
        /// <summary>The HL items of the adjustment data (文件调整 loaders ask for them).</summary>
        JhHl,
    }
}

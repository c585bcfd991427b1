namespace RaldaZa.QD2013.QdViewShare.费用项调整
{
    /// <summary>
    /// How one side of a compared pair differs from the other.
    /// </summary>
    public enum EnmDiffType
    {
        Equal = 0,
        NotEqual = 1,
        Added = 2,
        Removed = 3
    }
}

namespace RaldaZa.QD2013.QdViewShare.费用项调整
{
    /// <summary>
    /// Whether a yes/no mark (such as a fee's 专业项目 mark) differs between the compared pair.
    /// </summary>
    public enum FlagDiffType
    {
        Equal = 0,
        NotEqual = 1
    }
}

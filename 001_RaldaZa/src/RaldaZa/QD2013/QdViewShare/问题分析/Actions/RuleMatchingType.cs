namespace RaldaZa.QD2013.QdViewShare.问题分析.Actions
{
    /// <summary>
    /// Whether a project rule is for a project.
    /// </summary>
    public enum RuleMatchingType
    {
        NotMatching = 0,
        Matching = 1
    }
}

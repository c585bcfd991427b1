namespace RaldaZa.QD2013.工作特征
{
    /// <summary>
    /// How far a project's item lists reach when set to a catalog: LevelMode, that catalog with its
    /// child catalogs.
    /// </summary>
    public enum ExtendLevel
    {
        LevelMode
    }
}

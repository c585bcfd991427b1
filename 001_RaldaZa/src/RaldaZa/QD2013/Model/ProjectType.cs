namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// The kinds of project by the works that own its bill items: several unit works of one specialty
    /// (多单位专业工程, the bill item's 单位工程), one work of several specialties (多专业综合工程, its 分项工程), or a
    /// single specialty work (专业工程, the project itself).
    /// </summary>
    public enum ProjectType
    {
        多单位专业工程,
        多专业综合工程,
        专业工程,
    }
}

namespace RaldaZa.QD2013.Model.项目管理
{
    /// <summary>
    /// The kind of project a setting row of PropertySettingsModel belongs to; the default rows are
    /// those of ProjectJm.
    /// </summary>
    public enum ProjectTemplateType
    {
        ProjectJm = 0,
        ProjectUser = 1,
    }
}

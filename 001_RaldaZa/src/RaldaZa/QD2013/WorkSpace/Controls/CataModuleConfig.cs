namespace RaldaZa.QD2013.TemplateCenter
{
    /// <summary>
    /// The white list of templates (白名单): the file it is read from and the folder of the rations its templates lie in.
    /// </summary>
    public class CataModuleConfig
    {
        public string FilePath { get; set; }
        public string RationDirPath { get; set; }
    }

    /// <summary>
    /// The settings of the template choice: the blank template used when none is set.
    /// </summary>
    public static class TemplateConfig
    {
        public const string DefaultModule = "空白表.qdp";
    }
}

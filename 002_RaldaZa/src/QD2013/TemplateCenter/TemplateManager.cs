namespace RaldaZa.QD2013.TemplateCenter
{
    /// <summary>
    /// 工程模板配置文件更新类
    /// </summary>
    public abstract class TemplateManager
    {
        /// <summary>
        /// Shared instance, null until assigned.
        /// </summary>
        private static TemplateManager _instance = null;
    }
}

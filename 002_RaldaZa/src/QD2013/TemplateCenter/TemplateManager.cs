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

        /// <summary>
        /// The template store of the user's own templates (the user's template folder).
        /// </summary>
        public static TemplateManager Instance
        {
            get { return _instance ?? (_instance = new UserTemplateManager()); }
        }

        /// <summary>
        /// The file a template of the kind is kept in under the name: the kind's folder of the store.
        /// </summary>
        public virtual string GetPath(string name, string kind)
        {
            return System.IO.Path.Combine(RaldaZa.QD2013.DocumentWorkspace.UserTemplateFolder, kind ?? "", (name ?? "") + RaldaZa.QD2013.Model.FileExtension.Document_Ex);
        }

        private sealed class UserTemplateManager : TemplateManager
        {
        }
    }
}

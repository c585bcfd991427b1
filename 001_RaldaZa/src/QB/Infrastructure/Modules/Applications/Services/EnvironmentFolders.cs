using System.IO;

namespace QB.Infrastructure.Modules.Applications.Services
{
    /// <summary>
    /// The content folders below the environment's template folder: the template files and the
    /// calculation, condition, declaration and evaluation templates.
    /// </summary>
    public class EnvironmentFolders
    {
        public EnvironmentFolders(string contentTemplateFolder)
        {
            this.ContentTemplateFolder = contentTemplateFolder;
        }

        public string ContentTemplateFolder { get; private set; }

        public string ContentTemplatesCalcFolder { get { return Path.Combine(this.ContentTemplateFolder, "Calc"); } }

        public string ContentTemplatesConditionFolder { get { return Path.Combine(this.ContentTemplateFolder, "Condition"); } }

        public string ContentTemplatesDecFolder { get { return Path.Combine(this.ContentTemplateFolder, "Dec"); } }

        public string ContentTemplatesEvalFolder { get { return Path.Combine(this.ContentTemplateFolder, "Eval"); } }
    }
}

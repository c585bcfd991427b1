using System.IO;
using System.Windows.Forms;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// The project templates a new project (NewDocumentAction) is made from, one per project mode
    /// (CurrentProjectSetting.开启的模式), in the system data's DataCommon folder (the executable's
    /// folder's SystemData, as QdPath.GetSystemDataPath, which is not built).
    /// </summary>
    public static class Document1
    {
        /// <summary>The template of 自由模式.</summary>
        public static string FreeModeTemplate
        {
            get { return Path.Combine(Application.StartupPath, "SystemData", "DataCommon", "自由模式" + FileExtension.Document_Ex); }
        }

        /// <summary>The template of every other mode.</summary>
        public static string DefModeTemplate
        {
            get { return Path.Combine(Application.StartupPath, "SystemData", "DataCommon", "默认模式" + FileExtension.Document_Ex); }
        }
    }

    /// <summary>
    /// Makes a new project from a project template file (Document1).
    /// </summary>
    public class creator_ZybgGcmb
    {
        private readonly string _templatePath;

        public creator_ZybgGcmb(string templatePath)
        {
            this._templatePath = templatePath;
        }

        /// <summary>
        /// Reads the template and returns it as a new project without a file, so that its first save asks
        /// for a file and never writes over the template; until then it is known as 新建工程.
        /// </summary>
        public Document Do()
        {
            Document document = DocumentUtils.Load(this._templatePath);
            document.NewKind = NewDocKind.FileTemplate;
            document.IsNewFile = true;
            document.FullPath = null;
            document.TitleDisplay = "新建工程";
            return document;
        }
    }
}

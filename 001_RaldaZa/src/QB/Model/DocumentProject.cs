using System;
using QB.Core.Services;

namespace QB.Model
{
    /// <summary>
    /// A loaded document's project: whether it is a tender's (招标) project, its file's path and
    /// where it was last read from (LastAcess: the file info block of the load).
    /// </summary>
    [Serializable]
    public class DocumentProject
    {
        public bool IsZBProject { get; set; }

        /// <summary>The project's calculation settings (an export sets them).</summary>
        public ProjectCalcSettings Settings { get; set; } = new ProjectCalcSettings();

        /// <summary>The date prices are adjusted to by default (none).</summary>
        public DateTime? DefaultDate { get; set; }

        /// <summary>The project's HTML export settings.</summary>
        public ExportHTMLSetting ExportHTMLSetting { get; set; }

        /// <summary>The code version the project's codes are written in.</summary>
        public CodeVersion CodeVersion { get; private set; }

        public void SetCodeVersion(CodeVersion version)
        {
            CodeVersion = version;
        }

        /// <summary>The project's C parameters.</summary>
        public ProjectCModel CModel { get; set; } = new ProjectCModel();

        public string FilePath { get; set; }

        public string LastAcess { get; set; }

        /// <summary>
        /// Whether the licence read from the lock covers this product's year (the upper edition).
        /// </summary>
        public bool lookUpEditionUpper(RaldaZa.Framework.AppManager.AppInfo info)
        {
            return info != null && info.YcYear >= Decimal.Parse(RaldaZa.Framework.AppManager.CommonParam.ProductYear);
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using RaldaZa.QD2013.Lock;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDBusiness.Utils;

namespace RaldaZa.QD2013.WorkSpace.Forms
{
    /// <summary>
    /// The modes of the bid export window (the tags of its mode buttons): 投标报价, 招标清单, 招标工程量清单.
    /// </summary>
    public static class ReportMode
    {
        public const string Tbbj = "BJ";
        public const string Zbqd = "ZBQD";
        public const string Zbszj = "ZZQD";
    }

    /// <summary>
    /// The bill kinds and report kinds a bid export prints.
    /// </summary>
    public static class QdLx
    {
        public const string ExportQdLxTbjg = "Tbjg";
        public const string ExportQdLxZbqd = "Zbqd";
        public const string ExportQdLxZbqdWithDe = "ZbqdWithDe";
        public const string ExcelTbbjReport = "ExcelTbbjReport";
        public const string ExcelZbqdReport = "ExcelZbqdReport";
    }

    /// <summary>
    /// The file suffix of the bid export's files.
    /// </summary>
    public static class FileExtListv
    {
        public const string FlGldzwjExt = ".KZJ";
    }

    /// <summary>
    /// The user's settings of the bid export: the files' suffix (fzh) and the file format last chosen (DzVer, the
    /// format's shown text), kept in the user's application data.
    /// </summary>
    public static class LocalUserRoot
    {
        public class UserSettings
        {
            public string fzh { get; set; } = FileExtListv.FlGldzwjExt.Substring(1);

            public string DzVer { get; set; }
        }

        public static UserSettings Settings { get; private set; } = new UserSettings();

        public static string SettingsFile
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "RaldaZa", "LocalUser.txt"); }
        }

        /// <summary>Reads the kept file format (the file's first line); nothing kept leaves none chosen.</summary>
        public static void LoadUser()
        {
            Settings.DzVer = File.Exists(SettingsFile) ? File.ReadAllLines(SettingsFile).FirstOrDefault() : null;
        }
    }

    /// <summary>
    /// File names as the exports write them.
    /// </summary>
    public static class PathUtils
    {
        /// <summary>The name trimmed, without control characters and path separators.</summary>
        public static string GetSafeName(string name)
        {
            if (name == null) return string.Empty;
            return new string(name.Where(c => !char.IsControl(c) && c != '\\' && c != '/').ToArray()).Trim();
        }

        public static IEnumerable<string> GetInvalidFileChars()
        {
            return Path.GetInvalidFileNameChars().Select(c => c.ToString());
        }
    }

    /// <summary>
    /// The program's folders.
    /// </summary>
    public static class CxApplication
    {
        /// <summary>The report templates: the Report folder beside the program.</summary>
        public static string QDReportLibraryDirectory
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Report"); }
        }
    }

    /// <summary>
    /// The default report templates of the bid exports.
    /// </summary>
    public static class StdDefinedRuleTb
    {
        public const string DefaultTemplateName = "投标报价.rpt";
        public const string DefaultWysName = "招标工程量清单.rpt";
        public const string DefaultZZName = "招标清单.rpt";
    }

    /// <summary>
    /// The services of a workspace the bid export asks: the lock's state.
    /// </summary>
    public class WorkspaceServices
    {
        public StateLockService StateLockService { get; } = new StateLockService();

        public static WorkspaceServices Of(IDocumentWorkspace workspace)
        {
            return new WorkspaceServices();
        }
    }

    /// <summary>
    /// The lock's state: whether the lock is present.
    /// </summary>
    public class StateLockService
    {
        public bool HasQbLock()
        {
            return JjLock.CheckDogExist();
        }
    }

    /// <summary>
    /// The parameters of working out a bid file: its coding settings.
    /// </summary>
    public class ComputeBuilderParam
    {
        public CodingConfigForTb CodingConfigForTb { get; set; }
    }

    /// <summary>
    /// The coding settings of a bid file: the 106 fee code and whether the third-party budget (三方预算) is used.
    /// </summary>
    public class CodingConfigForTb
    {
        public string FlCode106 { get; set; }

        public bool IsUseZzCs { get; set; }
    }

    public static class CxProjHelper
    {
        /// <summary>Whether the project uses the third-party budget: as its coding settings say.</summary>
        public static bool IsUseZZCs(Document document, bool isUseZzCs)
        {
            return isUseZzCs;
        }
    }

    public static class DzUtils
    {
        /// <summary>
        /// The check of a bid file's third-party budget definition against its 造价云 mark: the program keeps no such
        /// definition or mark, so there is nothing in conflict.
        /// </summary>
        public static CsDzCheckErrorType Check3Csfsk5Feebased(Document document, bool isSilent, bool isUseZzCs)
        {
            return CsDzCheckErrorType.None;
        }
    }

    public static class DpsUtils
    {
        /// <summary>
        /// Whether the user may import real-time cost (实时成本) data: the program has no user accounts, so the local
        /// user holds no such right.
        /// </summary>
        public static bool CheckEsUserAuthImport(Document document, WorkspaceServices services)
        {
            return false;
        }
    }
}

using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using RaldaZa.Framework.AppManager;

namespace RaldaZa.Framework
{
    /// <summary>
    /// How this installation runs: its mode, version and token from the System section of
    /// SystemIni, background mode from the command line, and the program's folder and icon.
    /// </summary>
    public static class Static_G1
    {
        /// <summary>
        /// System-section keys.
        /// </summary>
        public const String Model_Key = "Model";
        public const String VerCode_Key = "VerCode";
        public const String AppToken_Key = "AppToken";

        /// <summary>
        /// Values of Model_Key. Program is the default.
        /// </summary>
        public const String ProgramModel = "Program";
        public const String BuildModel = "Build";

        /// <summary>
        /// Command-line switch of a run without windows.
        /// </summary>
        public const String HouTaiSwitch = "-HouTai";

        /// <summary>
        /// Names of the spaces AppWorkspace.RegisterSpace opens.
        /// </summary>
        public const String FJBZStartInfo = "FJBZ";
        public const String SECStartInfo = "SEC";
        public const String LmStartInfo = "LM";

        /// <summary>
        /// The class of the Expert component that AppStart.Init loads.
        /// </summary>
        public const String ExpertCommandClassName = "RaldaZa.QD2013.WorkSpace.ExpertCommand";

        /// <summary>
        /// Set to run the Star360 launcher on start in program mode.
        /// </summary>
        public static bool IsStar360LauncherTest = false;

        public static String ExeBaseDir
        {
            get { return AppDomain.CurrentDomain.BaseDirectory; }
        }

        public static String GetRunningPath()
        {
            return Application.StartupPath;
        }

        public static bool IsProgramModeModel()
        {
            var model = SystemIni.GetIni().KeyValue(Model_Key);
            return String.IsNullOrEmpty(model) || String.Equals(model, ProgramModel, StringComparison.OrdinalIgnoreCase);
        }

        public static bool IsBuildModel()
        {
            return String.Equals(SystemIni.GetIni().KeyValue(Model_Key), BuildModel, StringComparison.OrdinalIgnoreCase);
        }

        public static bool IsHouTaiRun()
        {
            return Environment.GetCommandLineArgs().Skip(1)
                .Any(a => String.Equals(a, HouTaiSwitch, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// The configured version; 标准系统 when none or an unknown one is set.
        /// </summary>
        public static enumVerCode GetVerCode()
        {
            enumVerCode verCode;
            var text = SystemIni.GetIni().KeyValue(VerCode_Key);
            if (!String.IsNullOrEmpty(text) && Enum.TryParse(text, out verCode) && Enum.IsDefined(typeof(enumVerCode), verCode))
                return verCode;
            return enumVerCode.标准系统;
        }

        /// <summary>
        /// The application token of this installation, empty when none is set.
        /// </summary>
        public static String GetAppTokenStr()
        {
            return SystemIni.GetIni().KeyValue(AppToken_Key) ?? String.Empty;
        }

        /// <summary>
        /// True when the Expert component's class is among the loaded assemblies.
        /// </summary>
        public static bool IsExpertCommandExist()
        {
            return AppDomain.CurrentDomain.GetAssemblies()
                .Any(a => a.GetType(ExpertCommandClassName, false) != null);
        }

        /// <summary>
        /// The icon of the program file.
        /// </summary>
        public static Icon GetAppIcon()
        {
            return Icon.ExtractAssociatedIcon(Application.ExecutablePath);
        }
    }
}

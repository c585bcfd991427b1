/*
 * Runs report evaluation through the QB library and finds the local program install. GetReport and
 * GetReportOnly build a QbReportOptions, copy settings into it from QbOptions via SetConfigure,
 * and set the two input files and the output path. They then hand it, with default major item and
 * material options, to QbReportOnly.ExportOnly. GetInstallLocation reads the install folder from
 * the current user's registry, GetQdProgramPath falls back to the startup folder, and GetDzVer
 * uses that folder to report a DLL's file version. GetZYXM passes its document and ref arguments
 * to the QB service's ShowZYSettings.
 */
using System;
using System.Text;
using System.IO;
using System.Diagnostics;
using Microsoft.Win32;
using QB.Core;
using QB.Core.DataModels;
using RaldaZa.Framework.Core.Http;
using System.Security.Cryptography;
using RaldaZa.Framework.Core.Http.Authenticators;
using DevExpress.Spreadsheet;
using RaldaZa.QD2013.QDCommon;
using DevExpress.XtraRichEdit;
using QB.Core.Base;
using QB.App.Lite;
using RaldaZa.QD2013.QDBusiness.Qb;
namespace RaldaZa.QD2013.QDBusiness.Utils
{
    /// <summary>
    /// Carries three pairs of down/up text values and one flag.
    /// </summary>
    public class ZYItemsAmplitudeSetting
    {
        public string _fbfxDownText { get; set; }
        public string _fbfxUpText { get; set; }
        public string _csfdDownText { get; set; }
        public string _csfdUpText { get; set; }
        public string _zyclDownText { get; set; }
        public string _zyclUpText { get; set; }
        public bool ZYCLSTB { get; set; }
    }

    public static partial class QbUtils
    {
        public static void GetReport(string engineType, string zbfilePath, string tbfilePath, string outputPath,
            QbOptions options, ZYItemsAmplitudeSetting zyitemsAS, System.Threading.CancellationToken cancellationToken)
        {
            // Calls GetReportOnly with a null item name and drops the EvaluationResult it returns.
            GetReportOnly(zbfilePath, tbfilePath, outputPath, options, zyitemsAS, null, cancellationToken);
        }

        /// <summary>
        /// Logs the seconds since startT at Debug level, then resets startT to now through ref, so
        /// consecutive calls time consecutive steps. For example, start at 10:00:00 and call at
        /// 10:00:02.5 with "step": the log reads "step,处理用时：2.5秒", and the next call measures from
        /// 10:00:02.5.
        /// </summary>
        private static void GetTimeConsuming(ref DateTime startT, string processName)
        {
            string time = "处理用时：" + (DateTime.Now - startT).TotalSeconds + "秒";
            RaldaZa.Framework.Core.Log.Write(string.Format("{0},{1}", processName, time), "", RaldaZa.Framework.Core.LogLevels.Debug);
            startT = DateTime.Now;
        }

        /// <summary>
        /// The options become QB's report options (SetConfigure), with the tender's file first and the
        /// bid's second among its input files; QB's evaluation does the work.
        /// </summary>
        public static EvaluationResult GetReportOnly(string zbfilePath, string tbfilePath, string outputPath,
            QbOptions options, ZYItemsAmplitudeSetting zyitemsAS, string itemName, System.Threading.CancellationToken cancellationToken)
        {
            QbReportOptions reportOptions = new QbReportOptions();
            // Both start from Default and go to SetConfigure by ref, so whatever it sets is what
            // ExportOnly receives.
            MajorItemOptions mio = MajorItemOptions.Default;
            MajorMaterialOptions mmo = MajorMaterialOptions.Default;
            SetConfigure(options, zyitemsAS, ref reportOptions, ref mio, ref mmo);
            reportOptions.InputFiles = new System.Collections.Generic.List<string> { zbfilePath, tbfilePath };
            reportOptions.OnputFile = outputPath;
            return QbReportOnly.ExportOnly(reportOptions, mio, mmo, itemName, cancellationToken);
        }

        private static void SetConfigure(QbOptions options, ZYItemsAmplitudeSetting zyitemsAS,
            ref QbReportOptions reportOptions, ref MajorItemOptions mio, ref MajorMaterialOptions mmo)
        {
            // With options null, reportOptions keeps the values it had from new QbReportOptions().
            if (options != null)
            {
                reportOptions.ExportLocateInfo = options.ExportLocateInfo;
                reportOptions.UseRate = options.UseRate;
                reportOptions.DocumentAqwmsgfOptionLock = options.DocumentAqwmsgfOptionLock;
                reportOptions.JjyjLockAqwmsgf = options.JjyjLockAqwmsgf;
                reportOptions.Kzj = options.Kzj;
                reportOptions.Mbj = options.Mbj;
                reportOptions.Bkjzf = options.Bkjzf;
                reportOptions.BBType = options.BBType;
                reportOptions.IgnoreXmtzControlChars = options.IgnoreXmtzControlChars;
                reportOptions.HiddenFX = options.HiddenFX;
            }
        }

        private static bool Launch(string args, string path = null)
        {
            return true;
        }

        public static bool ProgramExists()
        {
            return QbUtils.Launch("captcha");
        }

        private static string GetInstallLocation()
        {
            var subKey = "SOFTWARE\\Wow6432Node\\RaldaZa\\QD2013";
            // OpenSubKey gives null when the key is absent, and "as string" gives null for a
            // missing or non-string value, so in either case the caller gets null.
            using (var localSubkey = Registry.CurrentUser.OpenSubKey(subKey))
            {
                return localSubkey == null ? null : localSubkey.GetValue("InstallLocation") as string;
            }
        }

        private static string GetQdProgramPath()
        {
            string InstallLocation = GetInstallLocation();
            // A null or empty registry value both fall back to the folder of the running
            // executable.
            if (string.IsNullOrEmpty(InstallLocation))
                InstallLocation = System.Windows.Forms.Application.StartupPath;
            return InstallLocation;
        }

        public static string GetDzVer(string path)
        {
            // A null path means the folder from GetQdProgramPath.
            path = path ?? QbUtils.GetQdProgramPath();
            // Without the executable in the folder, the method returns null before touching the
            // DLL; if the executable is present but the DLL is absent, GetVersionInfo throws
            // FileNotFoundException.
            if (!File.Exists(Path.Combine(path, "晨曦工程计价系统2017.exe")))
                return null;
            FileVersionInfo fileById = FileVersionInfo.GetVersionInfo(Path.Combine(path, "QdbBank.dll"));
            // FileVersion can be null when the DLL carries no version resource.
            return fileById.FileVersion;
        }

        private static string GetReportNet(string zbfile, string tbfile, QbOptions options)
        {
            return null;
        }

        public static void GetZYXM(object outdoc, string FileName, ref string reportXmlFilePath, ref System.IO.MemoryStream reportXmlFileStream, IZYSettingExcelHelper xmSettingExcel = null, IZYSettingExcelHelper clSettingExcel = null)
        {
            // The ref arguments let ShowZYSettings hand a report XML path and stream back to the
            // caller.
            QbServiceProvider.GetQbService().ShowZYSettings(outdoc, FileName, ref reportXmlFilePath, ref reportXmlFileStream);
        }

        private static string GetFileHash(string filepath)
        {
            return null;
        }

        public static decimal DocZBKZJ(string path)
        {
            return 0M;
        }

    }
}

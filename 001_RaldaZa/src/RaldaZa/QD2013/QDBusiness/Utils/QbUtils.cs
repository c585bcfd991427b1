using System;
using System.Text;
using System.IO;
using System.Diagnostics;
using RaldaZa.GraphicEngineFramework;
using Microsoft.Win32;
using WelvaTra.ZxReport;
using QB.Core;
using QB.Core.DataModels;
using RaldaZa.QD2013.MultiDataSources.Bll;
using WelvaTra.QDService;
using RaldaZa.Framework.Core.Http;
using RaldaZa.QD2013.QDSDK;
using System.Security.Cryptography;
using RaldaZa.Framework.Core.Http.Authenticators;
using RalmeLin;
using CaldeVel.Core;
using CaldeVel.DLL;
using CaldeVel.Info;
using RaldaZa.QD2013.QDRpt;
using DevExpress.Spreadsheet;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.Runtime;
using RaldaZa.QD2013.QDBusiness.ToolWindowContents.TBDetailHeader;
using DevExpress.XtraRichEdit;
using QB.Core.Base;
namespace RaldaZa.QD2013.QDBusiness.Utils
{
    public class QbSoftNotFoundException : ApplicationException
    {
        public QbSoftNotFoundException(string message) :
            base(message)
        {
        }
    }

    public class QbOptions
    {
        public bool ExportLocateInfo { get; set; }
        public bool IsDoTbReport { get; set; }
        public string KZJFilePath { get; set; }
        public bool UseRate { get; set; }
        public bool DocumentAqwmsgfOptionLock { get; set; }
        public bool JjyjLockAqwmsgf { get; set; }
        public string Kzj { get; set; }
        public string Mbj { get; set; }
        public decimal Bkjzf { get; set; }
        public string BBType { get; set; }
        public bool IgnoreXmtzControlChars { get; set; }
        public bool HiddenFX { get; set; }
    }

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

    public static class QbUtils
    {
        /// <summary>
        /// The EvaluationResult is discarded, and itemName is passed as null.
        /// </summary>
        public static void GetReport(string engineType, string zbfilePath, string tbfilePath, string outputPath,
            QbOptions options, ZYItemsAmplitudeSetting zyitemsAS, System.Threading.CancellationToken cancellationToken)
        {
            GetReportOnly(zbfilePath, tbfilePath, outputPath, options, zyitemsAS, null, cancellationToken);
        }

        /// <summary>
        /// startT is passed by ref and reset at the end, so consecutive calls each time one step,
        /// e.g. steps ending 3s and 8s after start log 3 and 5.
        /// </summary>
        private static void GetTimeConsuming(ref DateTime startT, string processName)
        {
            // TotalSeconds keeps the fraction, so sub-second steps still log non-zero values.
            string time = "处理用时：" + (DateTime.Now - startT).TotalSeconds + "秒";
            Log.Write(string.Format("{0},{1}", processName, time), "", Level.DEBUG);
            startT = DateTime.Now;
        }

        /// <summary>
        /// All report work is forwarded to GungnirEngineHelper with the same arguments.
        /// </summary>
        public static EvaluationResult GetReportOnly(string zbfilePath, string tbfilePath, string outputPath,
            QbOptions options, ZYItemsAmplitudeSetting zyitemsAS, string itemName, System.Threading.CancellationToken cancellationToken)
        {
            return GungnirEngineHelper.GetReportOnly(zbfilePath, tbfilePath, outputPath, options, zyitemsAS, itemName, cancellationToken);
        }

        private static void SetConfigure(QbOptions options, ZYItemsAmplitudeSetting zyitemsAS,
            ref QbReportOptions reportOptions, ref MajorItemOptions mio, ref MajorMaterialOptions mmo)
        {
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
            // OpenSubKey returns null when the key is absent; a using block on null skips Dispose.
            using (var localSubkey = Registry.CurrentUser.OpenSubKey(subKey))
            {
                return UtilsEx.ObjValue(localSubkey, "InstallLocation");
            }
        }

        private static string GetQdProgramPath()
        {
            string InstallLocation = GetInstallLocation();
            // An empty string from the registry is treated the same as a missing key.
            if (string.IsNullOrEmpty(InstallLocation))
                InstallLocation = Envir.QdInstallPath;
            return InstallLocation;
        }

        public static string GetDzVer(string path)
        {
            // A null path falls back to the registry location, then to Envir.QdInstallPath.
            path = path ?? QbUtils.GetQdProgramPath();
            // Presence of the main executable is the check, but the version is read from
            // QdbBank.dll; a missing dll still makes GetVersionInfo throw FileNotFoundException.
            if (!File.Exists(Path.Combine(path, "晨曦工程计价系统2017.exe")))
                return null;
            FileVersionInfo fileById = FileVersionInfo.GetVersionInfo(Path.Combine(path, "QdbBank.dll"));
            return fileById.FileVersion;
        }

        private static string GetReportNet(string zbfile, string tbfile, QbOptions options)
        {
            return null;
        }

        public class RaldaZaAuthenticator : AuthenticatorBase
        {
            /// <summary>
            /// One static lock shared by every authenticator instance, so only one thread at a time
            /// reads the token file or refreshes the token.
            /// </summary>
            private static readonly object TokenLock = new object();

            private static string GetHeader(string hash1, string hash2, Encoding encoding)
            {
                return null;
            }

            protected override Parameter GetAuthenticationParameter(string accessToken)
            {
                RaldaZa4s4aAccessToken fscToken = null;
                // Load and refresh stay under one lock, so two threads that both see an expired
                // token cannot both refresh it.
                lock (TokenLock) {
                    if (File.Exists(RaldaZa4s4aAccessToken.FilePath)) {
                        fscToken = RaldaZa4s4aAccessToken.Load(RaldaZa4s4aAccessToken.FilePath);
                    }
                    // Refresh when the file is missing, fails to load, or its AvailableTime is
                    // already in the past; otherwise reuse the stored token without a round trip.
                    if (fscToken == null || fscToken.AvailableTime < DateTimeExtension.Now()) {
                        fscToken = RaldaZa4s4aAccessToken.UpdateToken();
                    }
                }
                return default(Parameter); 
            }
        }

        public static void GetZYXM(object outdoc, string FileName, ref string reportXmlFilePath, ref System.IO.MemoryStream reportXmlFileStream, IZYSettingExcelHelper xmSettingExcel = null, IZYSettingExcelHelper clSettingExcel = null)
        {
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

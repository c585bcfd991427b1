using System;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;

namespace RaldaZa.QD2013.WorkSpace
{
    /// <summary>
    /// The class of Internet Explorer the program's browser controls (news, login and help pages)
    /// render as: before the main window is built, the program is registered for the newest mode the
    /// installed Internet Explorer has (FEATURE_BROWSER_EMULATION of the current user).
    /// </summary>
    public static class IEClassify
    {
        private const string EmulationKey = @"Software\Microsoft\Internet Explorer\Main\FeatureControl\FEATURE_BROWSER_EMULATION";

        public static void InitUI()
        {
            int mode = GetEmulationMode(GetIEMajorVersion());
            if (mode == 0)
            {
                return;
            }
            string exeName = Path.GetFileName(Process.GetCurrentProcess().MainModule.FileName);
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(EmulationKey))
            {
                if (key != null)
                {
                    key.SetValue(exeName, mode, RegistryValueKind.DWord);
                }
            }
        }

        /// <summary>
        /// The major version of the installed Internet Explorer; 0 without one.
        /// </summary>
        private static int GetIEMajorVersion()
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Internet Explorer"))
            {
                if (key == null)
                {
                    return 0;
                }
                string version = (key.GetValue("svcVersion") ?? key.GetValue("Version")) as string;
                int major;
                if (version == null || !int.TryParse(version.Split('.')[0], out major))
                {
                    return 0;
                }
                return major;
            }
        }

        /// <summary>
        /// The emulation mode of an Internet Explorer version (e.g. 11 gives 11001); 0 below IE 7.
        /// </summary>
        private static int GetEmulationMode(int ieMajorVersion)
        {
            if (ieMajorVersion >= 11) return 11001;
            if (ieMajorVersion == 10) return 10001;
            if (ieMajorVersion == 9) return 9999;
            if (ieMajorVersion == 8) return 8888;
            if (ieMajorVersion == 7) return 7000;
            return 0;
        }
    }
}

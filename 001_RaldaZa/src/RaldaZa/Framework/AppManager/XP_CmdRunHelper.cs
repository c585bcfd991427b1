using System;
using System.Diagnostics;
using System.IO;

namespace RaldaZa.Framework.AppManager
{
    public static class XP_CmdRunHelper
    {
        public const String Star360LauncherFile = "Star360Launcher.exe";

        /// <summary>
        /// Starts the Star360 launcher beside the program; without it nothing is started.
        /// </summary>
        public static void RunStar360Launcher()
        {
            var path = Path.Combine(Static_G1.ExeBaseDir, Star360LauncherFile);
            if (File.Exists(path))
                Process.Start(path);
        }
    }
}

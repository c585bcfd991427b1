using System;
using System.IO;

namespace RaldaZa.QD2013.ProjectManager
{
    /// <summary>
    /// The project manager's error log: one dated line per message in Log/工程管理器.log under the
    /// program folder.
    /// </summary>
    public static class ExportLogHelper
    {
        public static string LogFile
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log", "工程管理器.log"); }
        }

        public static void ExportLog(string message)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(LogFile));
            File.AppendAllText(LogFile, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\t" + message + Environment.NewLine);
        }
    }
}

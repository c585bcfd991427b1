using System;
using System.IO;

namespace RaldaZa.UIControl.Common
{
    /// <summary>
    /// Folders the controls write to.
    /// </summary>
    internal static class PathDefine
    {
        /// <summary>
        /// The folder of the message logs, one subfolder per day: TempLog under the program's folder.
        /// </summary>
        public static readonly string TEMP_LOG_DIR = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TempLog");
    }
}

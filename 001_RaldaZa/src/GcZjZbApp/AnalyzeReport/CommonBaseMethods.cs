using System;

namespace GcZjZbApp.AnalyzeReport.Forms
{
    /// <summary>
    /// Paths of the index comparison.
    /// </summary>
    public static class CommonBaseMethods
    {
        /// <summary>
        /// The folder the program's resources lie under (its own folder; data\sys beneath it).
        /// </summary>
        public static string ResourcePath()
        {
            return AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\', '/');
        }
    }
}

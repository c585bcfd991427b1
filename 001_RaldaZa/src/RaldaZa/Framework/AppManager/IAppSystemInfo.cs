using System;

namespace RaldaZa.Framework.AppManager
{
    /// <summary>
    /// Where the application runs from, and whether it was started from the command line.
    /// </summary>
    public interface IAppSystemInfo
    {
        String AppRunningDir { get; set; }

        bool IsFromCmd { get; set; }
    }
}

/*
 * Plain settable holder for AppRunningDir and IsFromCmd, implementing IAppSystemInfo.
 */
using System;

namespace RaldaZa.Framework.AppManager
{
    public class AppSystemInfo : IAppSystemInfo
    {
        public String AppRunningDir { get; set; }

        public bool IsFromCmd { get; set; }
    }
}

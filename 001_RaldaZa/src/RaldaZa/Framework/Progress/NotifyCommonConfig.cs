using System;

namespace RaldaZa.Framework.Progress
{
    /// <summary>
    /// Names of the notice sources that INotifyGather collects from.
    /// </summary>
    public static class NotifyCommonConfig
    {
        public const String NG_PROC_FJBZ = "NG_PROC_FJBZ";

        public const String NG_PROC_NEWWOK = "NG_PROC_NEWWOK";
    }
}

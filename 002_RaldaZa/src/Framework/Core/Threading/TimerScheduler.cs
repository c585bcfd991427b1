/*
 * Keeps named TimerScheduler instances in a static dictionary. Each instance has its own name,
 * count and thread, a set of TimerX tasks, an AutoResetEvent and an int busy field.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace RaldaZa.Framework.Core.Threading
{
    public class TimerScheduler
    {
        private static Dictionary<string, TimerScheduler> _mInstances;
        /// <summary>
        /// ThreadStatic, so each thread sees its own value, unlike the readonly default shared
        /// below.
        /// </summary>
        [ThreadStatic] private static TimerScheduler _mDefalutInstance;
        private static readonly TimerScheduler _mDefault;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private string _mName;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private int _mCount;
        private Thread _mThread;
        private HashSet<TimerX> _mTasks;
        private AutoResetEvent _mRe;
        private int _mBusy;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private static bool _mIsGlobal;
    }
}

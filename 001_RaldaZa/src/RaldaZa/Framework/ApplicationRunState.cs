using System.Diagnostics;

namespace RaldaZa.Framework
{
    public static class ApplicationRunState
    {
        /// <summary>
        /// True while a debugger is attached.
        /// </summary>
        public static bool IsDebug
        {
            get { return Debugger.IsAttached; }
        }
    }
}

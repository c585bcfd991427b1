/*
 * Abstract class keeping a static string array of arguments hidden from the debugger.
 */
using System.Diagnostics;

namespace RaldaZa.Framework.Core.Utils
{
    public abstract class StartArgUtils
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static string[] _args;
    }
}

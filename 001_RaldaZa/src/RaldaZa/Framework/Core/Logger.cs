using System.Diagnostics;

namespace RaldaZa.Framework.Core
{
    /// <summary>
    /// Writes diagnostic lines to the trace listeners the program has (the debugger's output
    /// among them).
    /// </summary>
    public static class Logger
    {
        public static void ForDebug(string message)
        {
            Trace.WriteLine(message, "Debug");
        }
    }
}

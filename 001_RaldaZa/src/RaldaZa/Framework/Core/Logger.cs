/*
 * Sends messages to the program's trace listeners, tagging each with a level category, except
 * Write, which sends the text alone.
 */
using System.Diagnostics;

namespace RaldaZa.Framework.Core
{
    /// <summary>
    /// Writes diagnostic lines to the trace listeners the program has (the debugger's output
    /// among them).
    /// </summary>
    public static class Logger
    {
        /// <summary>
        /// Gives the same output as Debug.
        /// </summary>
        public static void ForDebug(string message)
        {
            Trace.WriteLine(message, "Debug");
        }

        public static void Write(string message)
        {
            Trace.WriteLine(message);
        }

        public static void Debug(string message)
        {
            Trace.WriteLine(message, "Debug");
        }

        public static void Warn(string message)
        {
            Trace.WriteLine(message, "Warn");
        }

        public static void Info(string message)
        {
            Trace.WriteLine(message, "Info");
        }

        public static void Error(string message)
        {
            Trace.WriteLine(message, "Error");
        }

        public static void Error(string message, System.Exception exception)
        {
            // With an exception, its full ToString text follows the message on a new line; a null
            // exception writes the message alone.
            Trace.WriteLine(exception == null ? message : message + System.Environment.NewLine + exception, "Error");
        }
    }
}

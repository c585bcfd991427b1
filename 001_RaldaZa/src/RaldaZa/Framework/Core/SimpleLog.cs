/*
 * Declares a static logging class built around XElement entries. It holds settings for the
 * directory, date format and file name, a queue of entries, and a background Task. That task has
 * its own lock, separate from the lock on the log file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace RaldaZa.Framework.Core
{
    public abstract class SimpleLog
    {
        public static string LogDir { get; }

        public static string DateFormat { get; set; }

        public static string FileName { get; }

        /// <summary>
        /// Private setters mean that only code inside SimpleLog can change these two values.
        /// </summary>
        public static bool StopLoggingRequested { get; private set; }

        public static Exception LastExceptionInBackgroundTask { get; private set; }

        public static int NumberOfLogEntriesWaitingToBeWrittenToFile { get; }

        public static bool LoggingStarted { get; }

        private static DirectoryInfo logDirectory;

        private static string logDirName;

        private static string dateFormat;

        private static string fileNamePrefix;

        private static string fileNameExtension;

        private static Severity logLevel;

        /// <summary>
        /// Because this is a Queue, XML entries come out in the same order they were added.
        /// </summary>
        private static readonly Queue<XElement> logEntryQueue;

        private static Task backgroundTask;

        /// <summary>
        /// The task and the file have separate locks, so guarding one does not block the other.
        /// </summary>
        private static readonly object backgroundTaskLock;

        private static readonly object logFileLock;

        private static string currentFileName;

        /// <summary>
        /// The values run from 0 to 3 in declaration order, so Info ranks lowest and Exception
        /// highest when compared numerically.
        /// </summary>
        public enum Severity
        {
            Info,
            Warning,
            Error,
            Exception
        }
    }
}

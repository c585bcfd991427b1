using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// File and process helpers of the project commands.
    /// </summary>
    public static class PelmelinUtils
    {
        /// <summary>
        /// The running processes as rows of the class asked for (Win32_Process): each row holds
        /// the process's Name (with .exe) and ProcessId; the filter given is not applied.
        /// </summary>
        public static ArrayList QueryWMI(string className, Hashtable filter)
        {
            var rows = new ArrayList();
            foreach (Process process in Process.GetProcesses())
            {
                string name;
                try
                {
                    name = process.ProcessName;
                }
                catch (InvalidOperationException)
                {
                    continue;
                }
                rows.Add(new Hashtable { { "Name", name + ".exe" }, { "ProcessId", process.Id } });
            }
            return rows;
        }

        /// <summary>
        /// Deletes the file when it is there; returns the fault met, null when none.
        /// </summary>
        public static Exception DeleteFile(string path)
        {
            try
            {
                if (!string.IsNullOrEmpty(path) && File.Exists(path))
                    File.Delete(path);
                return null;
            }
            catch (Exception exception)
            {
                return exception;
            }
        }

        /// <summary>
        /// The folders directly in the folder given (none when it is not there).
        /// </summary>
        public static IEnumerable<FolderEntry> GetDirectories(string path)
        {
            if (string.IsNullOrEmpty(path) || !Directory.Exists(path))
                return Enumerable.Empty<FolderEntry>();
            return new DirectoryInfo(path).GetDirectories().Select(d => new FolderEntry(d)).ToList();
        }

        /// <summary>
        /// The files of the pattern in the folder given (none when it is not there).
        /// </summary>
        public static IEnumerable<FileInfo> GetFiles(string path, string pattern, SearchOption option)
        {
            if (string.IsNullOrEmpty(path) || !Directory.Exists(path))
                return Enumerable.Empty<FileInfo>();
            return new DirectoryInfo(path).GetFiles(pattern, option);
        }

        /// <summary>
        /// A folder found.
        /// </summary>
        public class FolderEntry
        {
            public FolderEntry(DirectoryInfo directory)
            {
                Directory = directory;
            }

            public DirectoryInfo Directory { get; private set; }
        }
    }
}

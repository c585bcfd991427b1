using System;
using System.IO;
using Microsoft.Win32;

namespace RaldaZa.Framework.Common.SystemLayer
{
    /// <summary>
    /// What the operating system tells about the processor.
    /// </summary>
    internal static class ProcessorApis
    {
        /// <summary>
        /// The processor's name: the registry's ProcessorNameString on Windows, the "model name"
        /// of /proc/cpuinfo elsewhere, else PROCESSOR_IDENTIFIER; empty when none answers.
        /// </summary>
        public static string GetProcessorName()
        {
            try
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"HARDWARE\DESCRIPTION\System\CentralProcessor\0"))
                {
                    string name = key == null ? null : key.GetValue("ProcessorNameString") as string;
                    if (!string.IsNullOrEmpty(name))
                    {
                        return name.Trim();
                    }
                }
            }
            catch (System.Security.SecurityException)
            {
            }
            if (File.Exists("/proc/cpuinfo"))
            {
                foreach (string line in File.ReadAllLines("/proc/cpuinfo"))
                {
                    if (line.StartsWith("model name", StringComparison.Ordinal))
                    {
                        return line.Substring(line.IndexOf(':') + 1).Trim();
                    }
                }
            }
            return Environment.GetEnvironmentVariable("PROCESSOR_IDENTIFIER") ?? string.Empty;
        }

        /// <summary>
        /// The number of logical processors of this machine.
        /// </summary>
        public static int GetExactLocalProcessorCount()
        {
            return Environment.ProcessorCount;
        }
    }

    /// <summary>
    /// Reads a platform value through the source given, keeping it only when the guard accepts it.
    /// </summary>
    internal static class PlatBasicApis
    {
        /// <summary>
        /// The value of alternativeApi when guard accepts it, else the default of T.
        /// </summary>
        public static T MakeApi<T>(Func<T> alternativeApi, Func<T, bool> guard)
        {
            T value = alternativeApi();
            return guard(value) ? value : default(T);
        }
    }
}

/*
 * Reports free physical memory in bytes, first through the Windows GlobalMemoryStatusEx call and,
 * when that library or entry point is missing, from the /proc/meminfo file.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace RaldaZa.Framework.Core.IO
{
    /// <summary>
    /// The machine's physical memory.
    /// </summary>
    public static class PhysicalMemory
    {
        public static class Win32
        {
            /// <summary>
            /// Sequential layout mirrors the native structure field for field so the call can fill
            /// it in place; the field order must not change.
            /// </summary>
            [StructLayout(LayoutKind.Sequential)]
            private struct MEMORYSTATUSEX
            {
                public uint dwLength;
                public uint dwMemoryLoad;
                public ulong ullTotalPhys;
                public ulong ullAvailPhys;
                public ulong ullTotalPageFile;
                public ulong ullAvailPageFile;
                public ulong ullTotalVirtual;
                public ulong ullAvailVirtual;
                public ulong ullAvailExtendedVirtual;
            }

            [DllImport("kernel32.dll", SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            private static extern bool GlobalMemoryStatusEx(ref MEMORYSTATUSEX lpBuffer);

            /// <summary>
            /// Free physical memory in bytes; where Windows is not there, the MemAvailable line of
            /// /proc/meminfo; 0 when neither answers.
            /// </summary>
            public static long GetAvailablePhysicalMemory()
            {
                try
                {
                    // The native call needs dwLength set to the structure's size before it runs;
                    // two uints plus seven ulongs give 64 bytes.
                    var status = new MEMORYSTATUSEX { dwLength = (uint)Marshal.SizeOf(typeof(MEMORYSTATUSEX)) };
                    // A false return falls through to the /proc/meminfo path, just as a missing
                    // library does.
                    if (GlobalMemoryStatusEx(ref status))
                    {
                        return (long)status.ullAvailPhys;
                    }
                }
                catch (DllNotFoundException)
                {
                }
                catch (EntryPointNotFoundException)
                {
                }
                if (File.Exists("/proc/meminfo"))
                {
                    foreach (string line in File.ReadAllLines("/proc/meminfo"))
                    {
                        if (line.StartsWith("MemAvailable:", StringComparison.Ordinal))
                        {
                            string[] parts = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                            // The line looks like "MemAvailable:   2048 kB"; splitting on spaces
                            // leaves the number in parts[1], counted in KiB, so 2048 becomes
                            // 2,097,152 bytes.
                            return long.Parse(parts[1]) * 1024;
                        }
                    }
                }
                return 0;
            }
        }
    }
}

/*
 * Static helpers that report facts about the running process and machine. Answers that cannot
 * change during a run, such as whether a console window is attached or whether the Mono runtime is
 * present, are computed on first read and cached in nullable fields. Available memory is queried
 * again on every read, and pointer size is read directly.
 */
namespace RaldaZa.Framework.Core.Common
{
    using System;
    using System.Runtime;
    using System.Runtime.InteropServices;
    using System.Security.Principal;
    using System.Xml.Serialization;

    public abstract partial class Runtime
    {
        private static readonly IntPtr _InstanceId;
        private static Boolean? _IsCLRx;
        private static Boolean? _IsConsole;
        private static String _ProcessorSerialNumber;
        private static Int32? _TotalMemory;
        private static Int32? _VirtualSize;

        public static Int32 AvailableMemory
        {
            get
            {
                try
                {
                    MEMORYSTATUSEX lpBuffer = new MEMORYSTATUSEX();
                    // GlobalMemoryStatusEx requires dwLength to hold the structure's size before
                    // the call.
                    lpBuffer.dwLength = (UInt32) Marshal.SizeOf(lpBuffer);
                    GlobalMemoryStatusEx(ref lpBuffer);
                    // ullAvailPhys is in bytes, and dividing by 0x100000 gives MiB; for example,
                    // 8589934592 bytes give 8192.
                    return (Int32) (lpBuffer.ullAvailPhys / 0x100000L);
                }
                catch (Exception)
                {
                    // Any failure, such as the native call being unavailable, reports 0 instead of
                    // throwing.
                    return 0;
                }
            }
        }

        public static Boolean IsConsole
        {
            get
            {
                if (!_IsConsole.HasValue)
                {
                    IntPtr window = GetConsoleWindow();
                    // A zero handle means no console window is attached to this process.
                    if (window == IntPtr.Zero)
                    {
                        _IsConsole = false;
                    }
                    else
                    {
                        _IsConsole = true;
                    }
                }
                return _IsConsole.Value;
            }
        }

        public static Boolean Is64BitProcess
        {
            get =>
                (IntPtr.Size == 8);
        }

        public static Boolean Mono
        {
            get
            {
                if (!_IsCLRx.HasValue)
                {
                    // The false argument makes a missing type return null instead of throwing.
                    _IsCLRx = (Type.GetType("Mono.Runtime", false) != null);
                }
                return _IsCLRx.Value;
            }
        }
    }
}

/*
 * Loads native libraries on demand, hands out integer ids for their handles, looks up exported
 * functions by id and frees them. A dictionary shared by all callers and guarded by a lock maps
 * ids to handles, and id 0 always means failure.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace RaldaZa.Framework.Core.Security
{
    /// <summary>
    /// 按需载入与释放本机 DLL，取其中的函数。模块以编号(非 0)表示，编号对应载入的句柄。
    /// </summary>
    public static class DllFreeLibrary
    {
        private static readonly Dictionary<int, IntPtr> Modules = new Dictionary<int, IntPtr>();
        private static int _lastId;

        /// <summary>
        /// CharSet.Unicode makes the runtime bind the wide-character LoadLibrary entry;
        /// GetProcAddress uses Ansi because export names are narrow strings.
        /// </summary>
        [DllImport("kernel32", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern IntPtr LoadLibrary(string fileName);

        [DllImport("kernel32", CharSet = CharSet.Ansi, SetLastError = true)]
        private static extern IntPtr GetProcAddress(IntPtr module, string procName);

        [DllImport("kernel32", SetLastError = true)]
        private static extern bool FreeLibrary(IntPtr module);

        /// <summary>
        /// 载入 DLL，返回模块编号；载入不了(文件不在，或本平台没有 LoadLibrary)时返回 0
        /// </summary>
        public static int LoadDll(string fileName)
        {
            IntPtr handle;
            try
            {
                handle = LoadLibrary(fileName);
            }
            catch (DllNotFoundException)
            {
                return 0;
            }
            catch (EntryPointNotFoundException)
            {
                return 0;
            }
            if (handle == IntPtr.Zero)
                return 0;
            lock (Modules)
            {
                // Pre-increment starts ids at 1, keeping 0 as the failure value; loading the same
                // file twice gives two ids.
                Modules[++_lastId] = handle;
                return _lastId;
            }
        }

        /// <summary>
        /// 模块中函数的地址；没有该模块或函数时为 IntPtr.Zero
        /// </summary>
        public static IntPtr GetFunction(int module, string functionName)
        {
            IntPtr handle;
            lock (Modules)
            {
                if (!Modules.TryGetValue(module, out handle))
                    return IntPtr.Zero;
            }
            return GetProcAddress(handle, functionName);
        }

        /// <summary>
        /// 释放模块；编号不认识时返回假
        /// </summary>
        public static bool FreeModDll(int module)
        {
            IntPtr handle;
            lock (Modules)
            {
                if (!Modules.TryGetValue(module, out handle))
                    return false;
                // The id is removed before FreeLibrary runs, so it is gone even when freeing
                // fails; the return value is FreeLibrary's own.
                Modules.Remove(module);
            }
            return FreeLibrary(handle);
        }
    }
}

/*
 * The 64-bit counterpart of Cxvlib32, binding the same export names in the library from the x64
 * folder. Each helper marshals the input into unmanaged memory and calls an export that returns a
 * pointer and a length. It frees the input, then copies the result into a managed array before
 * handing the pointer to fun0. A null result pointer yields null.
 */
using System;
using  System.Runtime.InteropServices;

namespace RaldaZa.QD2013.QDCommon.Security
{
    class Cxvlib64
    {
        /// <summary>
        /// Pointers returned by fun2 to fun5 are released through this fun0 binding, not through
        /// Marshal.FreeHGlobal.
        /// </summary>
        [DllImport(@"x64\cxVerifyLibs64.dll", EntryPoint = "fun0", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern void free(IntPtr ptr);

        /// <summary>
        /// iOutputLen starts at 0 and is filled by the export; only the input pointer goes in.
        /// </summary>
        [DllImport(@"x64\cxVerifyLibs64.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr fun2(IntPtr key, ref int iOutputLen);

        [DllImport(@"x64\cxVerifyLibs64.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr fun4(IntPtr key, ref int iOutputLen);


        [DllImport(@"x64\cxVerifyLibs64.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr fun3(IntPtr key, ref int iOutputLen);

        [DllImport(@"x64\cxVerifyLibs64.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr fun5(IntPtr key, ref int iOutputLen);

        /// <summary>
        /// CfgProc15_2.Decode calls this in 64-bit processes.
        /// </summary>
        public static byte[] CallFunc3(byte[] input)
        {
            // Unmanaged copy of the input; the garbage collector never frees it, so FreeHGlobal
            // below is required.
            IntPtr ptr = Marshal.AllocHGlobal(input.Length);
            Marshal.Copy(input, 0, ptr, input.Length);
            int iOutputLen = 0;
            IntPtr intPtr = fun3(ptr, ref iOutputLen);
            // Freed before the result is read, so the export's output cannot point into the input
            // block.
            Marshal.FreeHGlobal(ptr);
            if (IntPtr.Zero != intPtr)
            {
                byte[] buffer = new byte[iOutputLen];
                // Copies exactly iOutputLen bytes; a reported 0 gives an empty array.
                Marshal.Copy(intPtr, buffer, 0, iOutputLen);
                // Freeing only after the copy keeps the managed array valid.
                free(intPtr);
                return buffer;
            }
            return null;
        }

        /// <summary>
        /// Same pattern with fun5, used by CfgProc15.Encode in 64-bit processes.
        /// </summary>
        public static byte[] CallFunc5(byte[] input)
        {
            IntPtr ptr = Marshal.AllocHGlobal(input.Length);
            Marshal.Copy(input, 0, ptr, input.Length);
            int iOutputLen = 0;
            IntPtr intPtr = fun5(ptr, ref iOutputLen);
            Marshal.FreeHGlobal(ptr);
            if (IntPtr.Zero != intPtr)
            {
                byte[] buffer = new byte[iOutputLen];
                Marshal.Copy(intPtr, buffer, 0, iOutputLen);
                free(intPtr);
                return buffer;
            }
            return null;
        }

        /// <summary>
        /// Same pattern with fun2, used by CfgProc15_2.Encode in 64-bit processes.
        /// </summary>
        public static byte[] CallFunc2(byte[] input)
        {
            IntPtr ptr = Marshal.AllocHGlobal(input.Length);
            Marshal.Copy(input, 0, ptr, input.Length);
            int iOutputLen = 0;
            IntPtr intPtr = fun2(ptr, ref iOutputLen);
            Marshal.FreeHGlobal(ptr);
            if (IntPtr.Zero != intPtr)
            {
                byte[] buffer = new byte[iOutputLen];
                Marshal.Copy(intPtr, buffer, 0, iOutputLen);
                free(intPtr);
                return buffer;
            }
            return null;
        }

        /// <summary>
        /// Same pattern with fun4, used by CfgProc15.Decode in 64-bit processes.
        /// </summary>
        public static byte[] CallFunc4(byte[] input)
        {
            IntPtr ptr = Marshal.AllocHGlobal(input.Length);
            Marshal.Copy(input, 0, ptr, input.Length);
            int iOutputLen = 0;
            IntPtr intPtr = fun4(ptr, ref iOutputLen);
            Marshal.FreeHGlobal(ptr);
            if (IntPtr.Zero != intPtr)
            {
                byte[] buffer = new byte[iOutputLen];
                Marshal.Copy(intPtr, buffer, 0, iOutputLen);
                free(intPtr);
                return buffer;
            }
            return null;
        }
    }
}

/*
 * Wraps a native library that is loaded when the object is built, and routes string transforms
 * through a handle that is opened once. The constructor loads the module, builds an init string
 * and calls the open export. A zero handle makes construction throw; any other handle is kept in
 * _hfun for F3 and F4. Every call looks up its export again through DllFreeLibrary.GetFunction and
 * wraps the pointer in a matching delegate, so the module must still be loaded at that point.
 * Dispose closes the handle, if it was opened, and then frees the module.
 */
using System;
using System.Data;
using System.Text;
using RaldaZa.Framework.Core.Data;
using System.Web.Security;
using System.Runtime.InteropServices;


namespace RaldaZa.Framework.Core.Security
{
	/// <summary>
	/// 功能加密
	/// </summary>
    public class CxFunctionDll : IDisposable
    {
        /// <summary>
        /// Handle returned by the native open export. It is passed as the first argument to every
        /// code export and to the close export.
        /// </summary>
        private uint _hfun;
        /// <summary>
        /// Module handle from DllFreeLibrary.LoadDll. Zero means the module is not loaded or was
        /// already freed, and Dispose uses that as its guard.
        /// </summary>
        private int _hModule;
        /// <summary>
        /// Set just before the open export is called. Dispose calls the close export only while
        /// this is true, then clears it, so the handle is closed at most once.
        /// </summary>
        private bool _valid;

        //lib.secryp.dll文件配置
        #region 功能加密
        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        private delegate uint CF_OpenFunction([MarshalAs(UnmanagedType.LPStr), In]string initParam);

        /// <summary>
        /// Every delegate uses StdCall with ANSI strings, so managed strings are converted to the
        /// system ANSI code page when they cross to the native side.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        private delegate void CF_CloseFunction(uint hfun);

        /// <summary>
        /// The returned string is marshalled back from the native pointer by the runtime.
        /// ThrowOnUnmappableChar makes an input character with no ANSI mapping raise an exception
        /// instead of being silently replaced.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Ansi, ThrowOnUnmappableChar = true, SetLastError = true, BestFitMapping = true)]
        private delegate string CF_Code([In] uint hfun, [MarshalAs(UnmanagedType.LPStr), In] string code, [In] int kind);

        /// <summary>
        /// Reports success as a bool and hands back the result text through an out ANSI string
        /// parameter, not through the return value.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        private delegate bool CF_Code2([In] uint hfun, [In, MarshalAs(UnmanagedType.LPStr)] string code, [In] int kind, [MarshalAs(UnmanagedType.LPStr)] out string restr);

        /// <summary>
        /// The caller supplies the StringBuilder and its size, and the native side writes the
        /// result into that buffer.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        private delegate bool CF_Code3([In] uint hfun, [In, MarshalAs(UnmanagedType.LPStr)] string code, [In] int kind, StringBuilder restr, int resSize);
        #endregion

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string StrToHStr(string sInfo)
        {
            // Encodes the text with the system default ANSI encoding and writes two uppercase hex
            // digits per byte.
            StringBuilder buf = new StringBuilder();
            var bytes = Encoding.Default.GetBytes(sInfo);
            for (var i = 0; i < bytes.Length; i++) {
                var item = bytes[i];
                // Example: byte 65 gives Convert.ToString(65, 16) = "41". Byte 10 gives "a", which
                // becomes "A" and is padded to "0A". So "A" becomes "41".
                buf.Append(Convert.ToString(item, 16).ToUpper().PadLeft(2, '0'));
            }

            return buf.ToString();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string GetInitStr()
        {
            var mchcode = "MACHINE_CODE_PLACEHOLDER";
            // The init string handed to the open export is the machine code placed between a fixed
            // prefix and suffix, with '$' as the separator.
            return "hz$" + mchcode + "$pwdtag";
        }

        /// <summary>
        /// Holds the instance most recently created by GetInstance; each call overwrites it.
        /// </summary>
        private static CxFunctionDll _dll;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CxFunctionDll()
        {
            // The module must be loaded before F1 runs, because F1 resolves the open export
            // through _hModule.
            _hModule = DllFreeLibrary.LoadDll("lib.secryp.dll");
            var f1 = F1(GetInitStr());
            if (f1 != 0){
                _hfun = f1;
            }
            else{
                // A zero handle from the open export counts as failure, and construction ends with
                // an exception whose message is empty.
                throw new Exception("");
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool Valid()
        {
            // True from the moment the open export is invoked until Dispose closes the handle.
            return _valid;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static CxFunctionDll GetInstance()
        {
            // Builds a new instance on every call, so each call loads the module and opens a new
            // handle; the caller must dispose each one.
            return _dll = new CxFunctionDll();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private uint F1(string initParam)
        {
            // Resolves the open export by name and turns the raw address into a delegate with the
            // StdCall/ANSI signature declared above.
            var pFunc = DllFreeLibrary.GetFunction(_hModule, "CF_OpenFunction");
            var cf = (CF_OpenFunction)Marshal.GetDelegateForFunctionPointer((IntPtr)pFunc, typeof(CF_OpenFunction));
            _valid = true;
            return cf(initParam);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void F2(uint hfun)
        {
    
            // Only Dispose calls this, and only while the handle is marked valid.
            var pFunc = DllFreeLibrary.GetFunction(_hModule, "CF_CloseFunction");
            var cf = (CF_CloseFunction)Marshal.GetDelegateForFunctionPointer((IntPtr)pFunc, typeof(CF_CloseFunction));
            cf(hfun);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public string F3(string code, int kind)
        {
            // kind is passed to the export unchanged, and the export's returned ANSI string
            // becomes the managed result.
            var pFunc = DllFreeLibrary.GetFunction(_hModule, "CF_Code");
            CF_Code cf = (CF_Code)Marshal.GetDelegateForFunctionPointer((IntPtr)pFunc, typeof(CF_Code));
            string tmpStr = cf(_hfun, code, kind);
            return tmpStr;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string F4(string code, int kind)
        {
            var pFunc = DllFreeLibrary.GetFunction(_hModule, "CF_Code2");
            var cf = (CF_Code2)Marshal.GetDelegateForFunctionPointer((IntPtr)pFunc, typeof(CF_Code2));
            // The result comes through the export's out parameter; the bool the export returns is
            // not passed on to the caller.
            cf(_hfun, code, kind, out string tmpStr);
            return tmpStr;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Dispose()
        {
            // The close export has to be called while the module is still loaded, because F2 looks
            // up its address through _hModule. That is why the handle is closed before FreeModDll.
            if (_hModule != 0){
                if (_valid){
                    F2(_hfun);
                    _valid = false;
                }

                var bool1 = DllFreeLibrary.FreeModDll(_hModule);
                // Resetting the handle to zero makes a second Dispose call do nothing.
                _hModule = 0;
            }
        }

    }
}

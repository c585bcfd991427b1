/*
 * Declares the managed side of a native library that is reached by loading it at run time. It
 * holds Kernel32's LoadLibrary and GetProcAddress, a StdCall delegate type for each export, a
 * static slot for one instance of each, and the callback shapes that native code calls back with.
 * Every member is static, so one module handle and one set of function pointers serve the whole
 * process, with Sync, _inited and DllPath as shared state. Strings and handles cross as IntPtr, so
 * callers marshal text into unmanaged memory themselves.
 */
using System;
using System.Runtime.InteropServices;

namespace RaldaZa.QD2013.WorkSpace.Forms
{
    internal static class Mb132Native
    {
        /// <summary>
        /// Readable anywhere, settable only inside this class.
        /// </summary>
        public static string DllPath
        {
            get => dllPath;
            private set => dllPath = value;
        }

        public const int WindowTypeControl = 2;
        public const int QueryHostSendMessage = 1;

        private static readonly object Sync = new object();

        private static IntPtr _module;
        private static bool _inited;

        private static FnInit _init;
        private static FnCreateInitSettings _createInitSettings;
        private static FnCreateWebWindow _createWebWindow;
        private static FnShowWindow _showWindow;
        private static FnMoveWindow _moveWindow;
        private static FnDestroyWebView _destroyWebView;
        private static FnLoadUrl _loadUrl;
        private static FnSetBool _setNavigationToNewWindowEnable;
        private static FnOnJsQuery _onJsQuery;
        private static FnOnDidCreateScriptContext _onDidCreateScriptContext;
        private static FnOnDocumentReady _onDocumentReady;
        private static FnWebFrameGetMainFrame _webFrameGetMainFrame;
        private static FnIsMainFrame _isMainFrame;
        private static FnRunJsSync _runJsSync;
        private static FnResponseQuery _responseQuery;

        /// <summary>
        /// CharSet.Unicode without ExactSpelling binds to LoadLibraryW; like GetProcAddress it
        /// returns IntPtr.Zero on failure, and SetLastError lets Marshal.GetLastWin32Error report
        /// why.
        /// </summary>
        [DllImport("Kernel32", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern IntPtr LoadLibrary(string lpFileName);

        /// <summary>
        /// Kernel32 exports only an ANSI GetProcAddress, hence CharSet.Ansi with ExactSpelling; a
        /// pointer it returns can be turned into one of the delegate types below with
        /// Marshal.GetDelegateForFunctionPointer.
        /// </summary>
        [DllImport("Kernel32", CharSet = CharSet.Ansi, SetLastError = true, ExactSpelling = true)]
        private static extern IntPtr GetProcAddress(IntPtr hModule, string procName);

        private static string dllPath;

        /// <summary>
        /// Each delegate must match its export's StdCall convention and parameter sizes exactly; on
        /// 32-bit a mismatch unbalances the stack.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate void FnInit(IntPtr settings);

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate IntPtr FnCreateInitSettings();

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate IntPtr FnCreateWebWindow(
            int type, IntPtr parent, int x, int y, int width, int height);

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate void FnShowWindow(IntPtr webView, int show);

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate void FnMoveWindow(IntPtr webView, int x, int y, int w, int h);

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate void FnDestroyWebView(IntPtr webView);

        /// <summary>
        /// The text goes as a raw pointer, so its memory must stay allocated until the call
        /// returns.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate void FnLoadUrl(IntPtr webView, IntPtr urlUtf8);

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate void FnSetBool(IntPtr webView, int enabled);

        /// <summary>
        /// A callback delegate handed to native code must stay referenced from managed code for as
        /// long as native code may call it, or the garbage collector can free it.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate void FnOnJsQuery(IntPtr webView, JsQueryCallback callback, IntPtr param);

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate void FnOnDidCreateScriptContext(IntPtr webView,
            DidCreateScriptContextCallback callback, IntPtr param);

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate void FnOnDocumentReady(IntPtr webView, DocumentReadyCallback callback, IntPtr param);

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate IntPtr FnWebFrameGetMainFrame(IntPtr webView);

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate int FnIsMainFrame(IntPtr webView, IntPtr frameId);

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate long FnRunJsSync(
            IntPtr webView, IntPtr frameId, IntPtr scriptUtf8, int isInClosure);

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate void FnResponseQuery(IntPtr webView, long queryId, int customMsg, IntPtr responseUtf8);

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void JsQueryCallback(IntPtr webView, IntPtr param, IntPtr es,
            long queryId, int customMsg, IntPtr request);

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void DocumentReadyCallback(IntPtr webView, IntPtr param, IntPtr frameId);

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void DidCreateScriptContextCallback(
            IntPtr webView, IntPtr param, IntPtr frameId, IntPtr context, int extensionGroup, int worldId);
    }
}

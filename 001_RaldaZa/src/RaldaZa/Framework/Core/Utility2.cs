/*
 * Helpers for the WinForms client. They open a page of the cloud service, or any address, through
 * the system's handler for it, and report a failure in a message box instead of throwing. They
 * also declare kernel32 imports for the process working set and the local clock, and keep one
 * process-wide flag behind AllowGCFullCollect. LaunchWebSite builds the address with
 * AppManager.CloudServiceClient.ServiceUri and passes it to OpenUrl, whose return value tells the
 * caller whether anything was started.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Net;
using System.Net.Sockets;
using System.Management;
using RaldaZa.Framework.Core.Base;
using RaldaZa.Framework.Core.Utils;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Json;
using System.IO.Compression;

namespace RaldaZa.Framework.Core
{
    /// <summary>
    /// Static class: its only state is the allowGCFullCollect flag, shared by every caller in the
    /// process.
    /// </summary>
    public static class Utility2
    {
        /// <summary>
        /// Backing store for AllowGCFullCollect. It starts false and is read and written without
        /// locking.
        /// </summary>
        private static bool allowGCFullCollect;

        /// <summary>
        /// Win32 SetProcessWorkingSetSize. The Win32 BOOL result comes back as an int, where
        /// nonzero means the call succeeded.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern int SetProcessWorkingSetSize(IntPtr process, int minSize, int maxSize);


        /// <summary>
        /// Win32 SetLocalTime sets the machine's local clock from the structure passed by
        /// reference. It returns false when the call fails, for example when the process lacks the
        /// right to change the time.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern bool SetLocalTime(ref SYSTEMTIME time);

        /// <summary>
        /// Marshalled field by field in declaration order to the Win32 SYSTEMTIME layout of eight
        /// 16-bit values. Reordering, adding or widening a field would make SetLocalTime read the
        /// wrong values.
        /// </summary>
        private struct SYSTEMTIME
        {
            public short year;
            public short month;
            public short dayOfWeek;
            public short day;
            public short hour;
            public short minute;
            public short second;
            public short milliseconds;
        }

        /// <summary>
        /// Opens the home page of the product's service (SystemIni's address) in the browser.
        /// </summary>
        public static void LaunchWebSite(IWin32Window owner)
        {
            // An empty page name asks ServiceUri for the service's base address, which is the home
            // page.
            LaunchWebSite(owner, "");
        }

        /// <summary>
        /// Opens the page of the product's service (SystemIni's address) in the browser.
        /// </summary>
        public static void LaunchWebSite(IWin32Window owner, string page)
        {
            // A null page is turned into "" here, so passing null also opens the home page.
            OpenUrl(owner, RaldaZa.Framework.AppManager.CloudServiceClient.ServiceUri(false, page ?? ""));
        }

        /// <summary>
        /// Opens the address with the program the system opens it with (the browser); false, after
        /// a message naming the address, when none can be started.
        /// </summary>
        public static bool OpenUrl(IWin32Window owner, string url)
        {
            try
            {
                // Success only means a process was started for the address; whether the page then
                // loads is not checked.
                System.Diagnostics.Process.Start(url);
                return true;
            }
            catch (Exception ex)
            {
                // Every exception lands here, whatever its cause: no handler for the address, a
                // malformed address, or a start failure. The message (Chinese: "Cannot open web
                // page") shows the address and the exception text, and the caller sees only false.
                MessageBox.Show(owner, "无法打开网页 " + url + "：" + ex.Message, "提示");
                return false;
            }
        }

        public static Control FindFocus()
        {
            return default(Control);
        }

        private static Control FindFocus(Control c)
        {
            return default(Control);
        }


        /// <summary>
        /// Reads and writes the shared flag directly; setting it has no other effect here.
        /// </summary>
        public static bool AllowGCFullCollect
        {
            get { return allowGCFullCollect; }
            set { allowGCFullCollect = value; }
        }

        public static void ClearMemory()
        {
        }

        public static void GCFullCollect()
        {
        }

        public static void ShowNonAdminErrorBox(IWin32Window parent)
        {
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons,MessageBoxIcon icon)
        {
            return default(DialogResult);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons,MessageBoxIcon icon)
        {
            return default(DialogResult);
        }

        public static void ErrorBox(IWin32Window parent, string message)
        {
        }

        public static DialogResult ErrorBoxOKCancel(IWin32Window parent, string message)
        {
            return default(DialogResult);
        }

        public static void InfoBox(IWin32Window parent, string message)
        {
        }

        public static DialogResult InfoBoxOKCancel(IWin32Window parent, string message)
        {
            return default(DialogResult);
        }

        public static DialogResult AskOKCancel(IWin32Window parent, string question)
        {
            return default(DialogResult);
        }

        public static DialogResult AskYesNo(IWin32Window parent, string question)
        {
            return default(DialogResult);
        }

        public static DialogResult AskYesNoCancel(IWin32Window parent, string question)
        {
            return default(DialogResult);
        }
        #region Trim
        /// <summary>
        /// Names one side of a RectangleF; each method in the Trim region takes one of these as its
        /// edge argument.
        /// </summary>
        private enum RectangleEdge
        {
            Left,
            Right,
            Top,
            Bottom
        }

        private static List<PointF> SutherlandHodgmanOneAxis(RectangleF bounds, RectangleEdge edge, List<PointF> v)
        {
            return default(List<PointF>);
        }

        private static bool IsInside(RectangleF bounds, RectangleEdge edge, PointF p)
        {
            return default(bool);
        }



        private static PointF LineIntercept(RectangleF bounds, RectangleEdge edge, PointF a, PointF b)
        {
            return default(PointF);
        }
        #endregion

        public static double Clamp(double x, double min, double max)
        {
            return default(double);
        }

        public static float Lerp(float from, float to, float frac)
        {
            return default(float);
        }

        public static void ShowHelp(Control parent)
        {
        }

        public static int ReadFromStream(Stream input, byte[] buffer, int offset, int count)
        {
            return default(int);
        }

        public static long CopyStream(Stream input, Stream output, long maxBytes)
        {
            return default(long);
        }

        public static long CopyStream(Stream input, Stream output)
        {
            return default(long);
        }
        #region Http

        private static byte[] DownloadSmallFile(Uri uri, WebProxy proxy)
        {
            return default(byte[]);
        }

        public static T[] RepeatArray<T>(T[] array, int repeatCount)
        {
            return default(T[]);
        }


        public static byte[] DownloadSmallFile(Uri uri)
        {
            return default(byte[]);
        }

        private static void DownloadFile(Uri uri, Stream output, WebProxy proxy, RaldaZa.Framework.Core.Base.ProgressEventHandler progressCallback)
        {
        }


        public static void DownloadFile(Uri uri, Stream output, RaldaZa.Framework.Core.Base.ProgressEventHandler progressCallback)
        {
        }
        #endregion

        public static bool CheckServiceCanUse(string svrName)
        {
            return default(bool);
        }

        /// <summary>
        /// UNIX时间戳换成大陆格式
        /// </summary>
        public static DateTime ConvertTimeStampToDateTime(long timeStamp)
        {
            return default(DateTime);
        }

        /// <summary>
        /// 从网络上获取时间（仅Http协议的有效）
        /// </summary>
        public static DateTime? GetDateTimeByNet(int timeout = 3000)
        {
            return default(System.DateTime?);
        }
        /// <summary>
        /// 设置系统的时间
        /// </summary>
        /// <param name="dt">时间</param>
        public static bool SetDate(DateTime dt)
        {
            return default(bool);
        }
        /// <summary>
        /// 如果检查发现不同步，则同步
        /// </summary>
        public static bool CheckAndSynToNetDateTime()
        {
            return default(bool);
        }
        #region 延时执行
        /// <param name="ms">毫秒</param>
        public static void DelayRun(Action action, int ms)
        {
        }
        /// <param name="ms">毫秒</param>
        public static void DelayRun<T>(Action<T> action, T args, int ms)
        {
        }
        #endregion
    }
}

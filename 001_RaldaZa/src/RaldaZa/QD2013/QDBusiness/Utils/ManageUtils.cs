/*
 * Keeps named stopwatches keyed by increasing ids, so a timing can start in one call and end in
 * another, and logs the elapsed time when the span stops. It also opens a project in the
 * workspace, or switches to a window already showing it, and raises the main window. Each
 * StartTimeSpan pairs with one StopTimeSpan through the returned id; a span that is never stopped
 * stays in the static table.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using RaldaZa.Framework.Core;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QDBusiness.Utils
{
    /// <summary>
    /// 管理工具：按名称计时的时间段（开始时取得编号，结束时把用时记入日志）、
    /// 由外部程序打开或定位工程、把主窗口置前
    /// </summary>
    public static class ManageUtils
    {
        /// <summary>
        /// A static table shared by all threads; every read and write locks the table itself.
        /// </summary>
        private static readonly Dictionary<long, KeyValuePair<string, Stopwatch>> _timeSpans =
            new Dictionary<long, KeyValuePair<string, Stopwatch>>();

        private static long _lastTimeSpanId;

        /// <summary>
        /// 开始一个计时时间段，返回它的编号（交给 StopTimeSpan）
        /// </summary>
        public static long StartTimeSpan(string name)
        {
            lock (_timeSpans)
            {
                // Pre-incremented under the lock, so ids are unique and start at 1; 0 is never a
                // live id and can stand for "no span".
                long id = ++_lastTimeSpanId;
                _timeSpans[id] = new KeyValuePair<string, Stopwatch>(name, Stopwatch.StartNew());
                return id;
            }
        }

        /// <summary>
        /// 结束编号为 id 的时间段，把用时记入日志，并把 id 置为 0；未知的编号不做什么
        /// </summary>
        public static void StopTimeSpan(ref long id)
        {
            KeyValuePair<string, Stopwatch> span;
            lock (_timeSpans)
            {
                // An unknown id, including the 0 left by an earlier stop, returns at once, so a
                // second stop is harmless.
                if (!_timeSpans.TryGetValue(id, out span))
                {
                    return;
                }
                _timeSpans.Remove(id);
            }
            // Stopping and logging happen outside the lock so the logger does not block other
            // timers; a span "加载" of 1234 ms logs "[加载] 用时 1234 毫秒".
            span.Value.Stop();
            Logger.Info(string.Format("[{0}] 用时 {1} 毫秒", span.Key, span.Value.ElapsedMilliseconds));
            id = 0;
        }

        /// <summary>
        /// 打开 projPath 所指的工程。checkOpened 为 true 时先找已打开它的工作空间
        /// （工程文件就是 projPath，或在 projPath 文件夹中），找到就激活它并把主窗口置前，不再打开第二份。
        /// </summary>
        public static void PerformAction(IAppWorkspace appWorkspace, string projPath, bool checkOpened)
        {
            if (checkOpened)
            {
                // The first matching workspace wins, even if several show the same project.
                foreach (IDocumentWorkspace dw in appWorkspace)
                {
                    Document doc = dw.Document;
                    if (doc != null && IsProjectAt(doc, projPath))
                    {
                        appWorkspace.ActiveDocumentWorkspace = dw;
                        BringToFront(appWorkspace);
                        return;
                    }
                }
            }
            // Reached when no open workspace matched or when checkOpened is false; it then opens a
            // new workspace even if the file is already open.
            appWorkspace.OpenFileInNewWorkspace(projPath);
        }

        /// <summary>
        /// 把程序主窗口还原（若已最小化）并置于最前
        /// </summary>
        public static void BringToFront(IAppWorkspace appWorkspace)
        {
            Form form = appWorkspace.MainForm;
            if (form == null)
            {
                return;
            }
            // A minimised window is restored to normal first; a maximised one is left as it is.
            if (form.WindowState == FormWindowState.Minimized)
            {
                form.WindowState = FormWindowState.Normal;
            }
            form.BringToFront();
            form.Activate();
        }

        private static bool IsProjectAt(Document doc, string projPath)
        {
            // An empty path on either side never matches, so unsaved documents are skipped.
            if (string.IsNullOrEmpty(doc.FilePath) || string.IsNullOrEmpty(projPath))
            {
                return false;
            }
            string file = Path.GetFullPath(doc.FilePath);
            // The trailing separator is removed so "D:\proj\" matches as a folder: a document at
            // "D:\proj\a.qd" has the folder "D:\proj" and matches; "D:\PROJ\A.QD" matches the file
            // itself, since the comparison ignores case.
            string path = Path.GetFullPath(projPath).TrimEnd(Path.DirectorySeparatorChar);
            return string.Equals(file, path, System.StringComparison.OrdinalIgnoreCase)
                || string.Equals(Path.GetDirectoryName(file), path, System.StringComparison.OrdinalIgnoreCase);
        }
    }
}

using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using RaldaZa.Framework.Core;
using RaldaZa.QD2013.QDCommon.Interface;

namespace RaldaZa.QD2013.WorkSpace.AppAction
{
    /// <summary>
    /// The error messages of the exports.
    /// </summary>
    public static class MsgBox
    {
        public static DialogResult ShowError(string text)
        {
            return MessageBox.Show(text, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static DialogResult Warning(string text)
        {
            return MessageBox.Show(text, "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }

    /// <summary>
    /// Opens a file as the system opens files of its kind; nothing when the system opens none.
    /// </summary>
    public static class ShellUtil
    {
        public static void ShellOpenFile(string path)
        {
            try
            {
                Process.Start(new ProcessStartInfo(path) { UseShellExecute = true });
            }
            catch (System.Exception)
            {
            }
        }
    }

    /// <summary>
    /// The folder the exports wrote to last (shown as the output path's most recent item).
    /// </summary>
    public static class OutputPathWorkspaceAction
    {
        private static readonly List<string> mru = new List<string>();

        public static IList<string> MruItems
        {
            get { return mru; }
        }

        public static void ShowMruItem(string path)
        {
            if (string.IsNullOrEmpty(path))
                return;
            mru.Remove(path);
            mru.Insert(0, path);
        }
    }

    /// <summary>
    /// The wait dialog the exports report their steps to; none is shown, the steps go nowhere.
    /// </summary>
    public sealed class MyWaitFormUtil : IWaitDialogChanger
    {
        private static readonly MyWaitFormUtil instance = new MyWaitFormUtil();

        public static MyWaitFormUtil Instance
        {
            get { return instance; }
        }

        public string Caption { get; private set; }

        public string Description { get; private set; }

        public void SetCaption(string caption)
        {
            Caption = caption;
        }

        public void SetDescription(string description)
        {
            Description = description;
        }

        public string WaitText { get; set; }

        public void InvokeWaitText(int done)
        {
            WaitText = "已完成 " + done;
            SetDescription(WaitText);
        }

        public System.Threading.Tasks.ParallelOptions ParallelOptions { get; } = new System.Threading.Tasks.ParallelOptions();

        public void ProgressChanged(string text, int percent)
        {
            WaitText = text;
            SetDescription(text);
        }

        public bool UserCanceled { get { return false; } }

        public void NextStep()
        {
            // Steps are not counted by this dialog: the next step's text comes with ProgressChanged.
        }

        public void Close()
        {
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// The report builder of a workspace's exports: the exchange file carries no report of its own.
    /// </summary>
    public class DefaultReportBuilder : IReportBuilder
    {
        public IDocumentWorkspace Workspace { get; set; }

        public void ReportIt(IEnumerable<string> reports, string styleMode, string destPath, Dictionary<string, string> outputopt = null)
        {
        }

        public void ReportIt(IEnumerable<string> reports, string styleMode, string destPath, int outKind, Dictionary<string, string> outputopt = null)
        {
        }

        public void ReportIt(string styleMode, string destPath)
        {
        }

        public void Close()
        {
        }

        /// <summary>The kind of reports the builder makes (投标报价 unless set).</summary>
        public ReportBuilderType BuilderType { get; private set; }

        public void SetReportBuilderType(ReportBuilderType type)
        {
            BuilderType = type;
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using RaldaZa.Framework.Core;

namespace RaldaZa.QD2013.WorkSpace.WorkSpaceAction
{
    /// <summary>
    /// Where the batch report output (工程.批量输出报表) takes its report templates and puts what it
    /// outputs.
    /// </summary>
    public class WorkSpaceParams
    {
        private static readonly WorkSpaceParams instance = new WorkSpaceParams();

        public static WorkSpaceParams Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// The report templates' folder: SystemData/批量输出报表 beside the program; empty when
        /// there is none.
        /// </summary>
        public string BatchExportReportPath
        {
            get
            {
                string path = Path.Combine(Application.StartupPath, "SystemData", "批量输出报表");
                return Directory.Exists(path) ? path : "";
            }
        }

        /// <summary>
        /// The folder the dated output folders go in (ends with a separator): 批量输出报表 in the
        /// user's documents, unless set.
        /// </summary>
        public string OutputReportRootDir
        {
            get
            {
                string dir = outputReportRootDir ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "批量输出报表");
                return dir.EndsWith(Path.DirectorySeparatorChar.ToString()) ? dir : dir + Path.DirectorySeparatorChar;
            }
            set { outputReportRootDir = value; }
        }

        private string outputReportRootDir;
    }

    public static class CommonUtil
    {
        /// <summary>
        /// A changed project is saved first when the user says yes; no goes on without saving,
        /// cancel stops the job.
        /// </summary>
        public static bool ConfirmSaveProjectFile(IDocumentWorkspace workspace)
        {
            if (workspace.Document == null || !workspace.Document.DirtyFlags.Dirty)
                return true;
            DialogResult answer = MessageBox.Show("工程已修改，是否先保存工程？", "提示", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if (answer == DialogResult.Cancel)
                return false;
            if (answer == DialogResult.Yes)
                return workspace.DoSave();
            return true;
        }

        /// <summary>
        /// Tells the wait dialog the output job has begun.
        /// </summary>
        public static void ComponentEntry(IWaitDialogChanger w)
        {
            w.SetCaption("批量输出报表");
            w.SetDescription("正在输出报表...");
        }
    }

    public static class FileUtil
    {
        public static void DeleteDirectoryHaveSubs(string path)
        {
            if (Directory.Exists(path))
                Directory.Delete(path, true);
        }

        /// <summary>
        /// Copies the folder's files and sub-folders into the target folder (made when missing).
        /// </summary>
        public static void CopyDirectory(string source, string target)
        {
            if (!Directory.Exists(source))
                return;
            Directory.CreateDirectory(target);
            foreach (string file in Directory.GetFiles(source))
                File.Copy(file, Path.Combine(target, Path.GetFileName(file)), true);
            foreach (string dir in Directory.GetDirectories(source))
                CopyDirectory(dir, Path.Combine(target, Path.GetFileName(dir)));
        }
    }

    /// <summary>
    /// The user's own files kept beside the program's data (the user's application-data folder
    /// RaldaZa), such as the ticks of the batch output (batchexport.xml).
    /// </summary>
    public static class AttachUtil
    {
        public static string AttachPath(string name)
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "RaldaZa", name);
        }

        public static bool JudgeExistsOtherVersionFiles(string name)
        {
            return File.Exists(AttachPath(name));
        }

        public static List<string> GetAttachFileContent(string name)
        {
            return File.ReadAllLines(AttachPath(name), Encoding.UTF8).Where(l => l.Length > 0).ToList();
        }
    }

    public static class StringUtil
    {
        /// <summary>
        /// Names the listing skips: hidden ones (starting with "."), Office's lock files ("~$")
        /// and Thumbs.db.
        /// </summary>
        public static bool IsIgnoreFile(string name)
        {
            return string.IsNullOrEmpty(name) || name.StartsWith(".") || name.StartsWith("~$") || string.Equals(name, "Thumbs.db", StringComparison.OrdinalIgnoreCase);
        }
    }
}

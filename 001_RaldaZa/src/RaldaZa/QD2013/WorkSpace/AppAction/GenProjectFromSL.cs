/*
 * Loads an SL file into a Document and turns it into a project under the workspace's current
 * project folder. The project name is the GCMC config value, or else the file name. GetProjectName
 * looks for a marker short name among the ZXM items. Without one, the document becomes the global
 * document and is added with Add2Prj. With one, a folder named after the marker receives a
 * generated .xm file, and the user chooses whether to open it as a new project or add the SL file
 * to the project or folder. Document.DirectDoAction stays false for the whole run.
 */
using System;
using System.IO;
using System.Linq;
using RaldaZa.QD2013.Base;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.WorkSpace.Controls;

namespace RaldaZa.QD2013.WorkSpace.AppAction
{
    /// <summary>
    /// 被分析软件调用，此Action用于从SL文件生成项目
    /// </summary>
    internal sealed class GenProjectFromSL : AppWorkspaceAction
    {
        private readonly string _sourceFilePath;

        public GenProjectFromSL(string sourceFilePath)
        {
            _sourceFilePath = sourceFilePath;
        }

        public override void PerformAction(IAppWorkspace appWorkspace)
        {
            Logger.InfoFormat(@"执行GenProjectFromSL:url:{0} ", this._sourceFilePath);
            // The timing id is keyed by the class name and later passed by ref to StopTimeSpan.
            // That call runs only when the marker path finishes without throwing; the early
            // returns and the catch skip it.
            long id = (long) QDBusiness.Utils.ManageUtils.StartTimeSpan(this.GetType().Name);
            Document document;
            // Cleared before loading and set back to true in the finally block, so every exit
            // restores it, including returns and exceptions.
            Document.DirectDoAction = false;
            try
            {
                document = SlDocumentLoader.Load(this._sourceFilePath) as Document;
                // A load that yields null, or an object that is not a Document, is logged and ends
                // the action.
                if (document == null)
                {
                    Logger.ErrorFormat(@"GenProjectFromSL_导入项目失败url:{0} ", this._sourceFilePath);
                    return;
                }
                // Either the first marker short name, for example "A-s1", or an empty string.
                var bs = this.GetProjectName(document);
                var projectName = document.Gcxm.GetConfigValue(@"GCMC");
                if (String.IsNullOrEmpty(projectName))
                {
                    projectName = Path.GetFileNameWithoutExtension(_sourceFilePath);
                }

                var folderPath = appWorkspace.CurrentPrjPath;

                if (String.IsNullOrEmpty(bs))
                {
                    #region   把生成的清单文件添加到打开项目中

                    using (Win32WaitCursor wait = new Win32WaitCursor())
                    {
                        {
                            // The loaded document must become the global document before Add2Prj
                            // is called on it.
                            QDBusiness.Global.Document = document;
                            if (File.Exists(QDBusiness.Global.Document.FilePath))
                            {
                                var jjlx = "11";
                                if (string.IsNullOrEmpty(jjlx))
                                {
                                    jjlx = "";
                                }
                                string filePath = null;
                                string dir = null;
                                dir = folderPath;
                                var appendIndex = Global.GetAppendingFolderPathIndex(dir);
                                string prjFile;
                                if (appendIndex == 0)
                                {
                                    prjFile = Global.ClearSrFolder(dir);
                                }
                                else
                                {
                                    prjFile = Global.ClearSubFolder(dir);
                                }
                                if (jjlx != "11" && jjlx != "31")
                                {
                                    filePath = appendIndex == 0 ? prjFile : Path.Combine(prjFile, projectName);
                                }
                                else
                                {
                                    if (bs.Contains("-s"))
                                    {
                                        filePath = appendIndex == 0 ? prjFile : Path.Combine(prjFile, projectName);
                                    }
                                    else if (bs.Contains("-h"))
                                    {
                                        filePath = appendIndex == 0 ? prjFile + @"-s0" : Path.Combine(prjFile, projectName)+@"-s0";
                                    }
                                    else
                                    {
                                        filePath = appendIndex == 0 ? prjFile + @"-s" : Path.Combine(prjFile, projectName)+@"-s";
                                    }
                                }
                            }

                            // Adds the loaded document to the open project under the project name.
                            QDBusiness.Global.Document.Add2Prj(projectName, true);
                        }
                    }

                    #endregion
                    return;
                }

                // The extension argument is empty, so this is a folder path, not a .qdp file; for
                // example "D:\prj" with "A-s1" gives "D:\prj\A-s1". DirectoryInfo.Create does
                // nothing if the folder already exists.
                var fpath = GetAvailableProjectPath(folderPath, bs, "");
                var di = new DirectoryInfo(fpath);
                di.Create();

                // Inside the new folder, the project file is always "bs.qdp" and the exported file
                // is "<marker>.xm".
                var xmFilePath = Path.Combine(fpath, "bs.qdp");
                var exFilePath = Path.Combine(fpath, bs + ".xm");

                using (Win32WaitCursor wait = new Win32WaitCursor())
                {
                    // The user is asked to choose only when the SL file was turned into a file at
                    // exFilePath and saved.
                    if (appWorkspace.OpenOrCreateMhtAndSave(_sourceFilePath, exFilePath))
                    //从sl文件生成mht文件到指定文件名
                    {
                        var 另存 = Global.SaveProjectInfo(RaldaZa.XtraMsgBox.Show("请选择生成项目的操作：", "操作选择", "添加新项目", "添加到主项目树", "另存为新项目"), appWorkspace.MainProjectTreeControl);
                        // Choice 1 generates a project file at xmFilePath and opens it. Choice 0
                        // adds the SL file to the project, and -1 adds it to the folder. Any other
                        // value does nothing.
                        if (另存 == 1)
                        {
                            DataLoader.GenProjectFile(xmFilePath, di.Name, bs, "", @"0", appWorkspace.MainProjectTreeControl.IsHaveChildNodes(),
                                appWorkspace.MainProjectTreeControl.RationTreeControl.RationInfoType, "0",
                                ModuleSelection.GetDefaultModuleType().Name, 1, "", @"0", true, false);
                            appWorkspace.OpenDocument(xmFilePath);
                        }
                        else if (另存 == 0)
                        {
                            appWorkspace.AddSlFileToProject(_sourceFilePath);
                        }
                        else if (另存 == -1)
                        {
                            appWorkspace.AddSlFileToFolder(_sourceFilePath);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is shown to the user and swallowed, and the finally block still
                // restores DirectDoAction.
                MyMessageBox.ShowException(ex);
                return;
            }
            finally
            {
                Document.DirectDoAction = true;
            }
            QDBusiness.Utils.ManageUtils.StopTimeSpan(ref id);
        }

        /// <summary>
        /// Returns the first ZXM item whose ShortName contains "-s", "-B", "-h" or "-q"
        /// (case-sensitive). For example "A-s1" is returned, while "A-S1" is not. Returns an empty
        /// string for a null document or when nothing matches.
        /// </summary>
        private string GetProjectName(RaldaZa.QD2013.Model.Document document)
        {
            if (document == null)
            {
                return "";
            }
            var xmItems = document.Gcxm.GetExsitItemsFromGroup("ZXM").OfType<RaldaZa.QD2013.Model.XmItem>().ToList();
            var retName = "";
            foreach (var it in xmItems)
            {
                var item = it.ShortName;
                if (string.IsNullOrEmpty(item))
                {
                    continue;
                }
                if (item.Contains(@"-s")
                    || item.Contains(@"-B")
                    || item.Contains(@"-h")
                    || item.Contains(@"-q"))
                {
                    retName = item;
                    break;
                }
            }
            return retName;
        }

        #region Private Methods

        /// <summary>
        /// Joins the directory and the name plus extension; with the default, "D:\prj" and "A" give
        /// "D:\prj\A.qdp".
        /// </summary>
        private static string GetAvailableProjectPath(string projectDirectory, string projectName,
            string extension = ".qdp")
        {
            return Path.Combine(projectDirectory, projectName + extension);
        }

        #endregion
    }
}

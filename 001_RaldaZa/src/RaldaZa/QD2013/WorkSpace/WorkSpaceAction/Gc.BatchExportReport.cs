/*
 * Runs the batch report export. ReportItemsDictInit first turns the folders and files under the
 * configured report path into ReportItemsDict, which maps each full path to a ticked flag; saved
 * ticks come from batchexport.xml lines of the form path&bool. The form works on that same
 * dictionary and hands back the user's ticks. Once the project file is confirmed saved, the ticked
 * entries are copied into a fresh output folder named after the current date and the form's Vrn.
 * The copy runs in a wait dialog, and the action returns null on every path, so it adds no undo
 * step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text;
using RaldaZa.QD2013.QDBusiness;
using RaldaZa.QD2013.QDCommon.Interface;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.WorkSpace.Forms;
using RaldaZa.Framework.Core;
using RaldaZa.Framework.Core.WinForm.WaitForm;

namespace RaldaZa.QD2013.WorkSpace.WorkSpaceAction
{
    [Cmd("工程.批量输出报表")]
    public class 工程批量输出报表 : DocumentWorkspaceAction
    {
        IReportBuilder reportBuilder;
        /// <summary>
        /// Keys are full paths under the report path and values say whether the entry is ticked for
        /// export; ReportItemsDictInit fills it and the copy step reads it.
        /// </summary>
        private Dictionary<string, bool> _reportItemsDict;

        /// <summary>
        /// Created lazily, so reading it never gives null. The setter swaps in a whole dictionary,
        /// as done with the form's result after OK.
        /// </summary>
        public Dictionary<string, bool> ReportItemsDict
        {
            get
            {
                if (_reportItemsDict == null)
                {
                    _reportItemsDict = new Dictionary<string, bool>();
                }
                return _reportItemsDict;
            }
            set { _reportItemsDict = value; }
        }
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            var frm = new BatchExportReportFrm();
            var reportPath = WorkSpaceParams.Instance.BatchExportReportPath;

            // With no configured path a warning is shown and the form is never opened.
            if (string.IsNullOrEmpty(reportPath))
            {
                WaitDialogForm.ShowWarning("批量出图报表文件路径未正确配置！");
                return null;
            }

            // Must run before the form gets the dictionary, since the form shows and edits exactly
            // these entries.
            ReportItemsDictInit(reportPath);

            frm.ReportItemsDict = ReportItemsDict;

            var result = frm.ShowDialog();

            if (result == System.Windows.Forms.DialogResult.OK)
            {
                // The form's dictionary replaces ours, so the copy below sees the user's ticks.
                ReportItemsDict = frm.ReportItemsDict;

                // No ticked entry means nothing to export: an info message is shown and nothing is
                // created on disk.
                if (!ReportItemsDict.Any(x => x.Value))
                {
                    frm.ShowInfoMsg("请选择导出的报表！");
                    return null;
                }

                // If the user does not confirm saving the project, the export stops before any
                // folder is touched.
                if (!CommonUtil.ConfirmSaveProjectFile(workspace))
                {
                    return null;
                }

                // Six digits (two-digit year, month, day). The folder name is these digits
                // followed directly by the form's Vrn.
                string currentDateShortString = DateTime.Now.ToString("yyMMdd");

                string reportFolder = string.Format("{0}{1}", currentDateShortString, frm.Vrn);

                // The root is joined by plain concatenation, so it needs its own trailing
                // separator for the folder to land inside it.
                var outputPath = WorkSpaceParams.Instance.OutputReportRootDir + reportFolder;

                bool fileUsed = true;

                // An existing folder of the same name is deleted with its contents, then the loop
                // waits 200 ms and checks again. It leaves only once the folder is gone and a new
                // empty one has been created, so an earlier export with the same date and Vrn is
                // wiped.
                while (fileUsed == true)
                {
                    if (System.IO.Directory.Exists(outputPath))
                    {
                        FileUtil.DeleteDirectoryHaveSubs(outputPath);
                        System.Threading.Thread.Sleep(200);
                    }
                    else
                    {
                        fileUsed = false;
                        System.IO.Directory.CreateDirectory(outputPath);
                    }
                }
   
                // Vrn is cleared only after it has gone into the folder name.
                frm.Vrn = "";

                #region 取出相应图表文件至输出目录
               
                // Runs inside the wait dialog started below; ComponentEntry is handed the dialog's
                // changer before any file work.
                Action<IWaitDialogChanger> copyAction = w =>
                { 
                    CommonUtil.ComponentEntry(w);
                    foreach (var k in ReportItemsDict.Keys.Where(x => ReportItemsDict[x]))
                    {
                        // Only the last path segment is kept, so two ticked entries with the same
                        // name from different folders map to the same target, and the later one
                        // overwrites the earlier.
                        var fileName = Path.GetFileName(k);
                        var exportFilePath = Path.Combine(outputPath, fileName);

                        if (ReportItemsDict[k])
                        {
                            // Bitmaps are moved rather than copied, replacing any earlier file of
                            // that name. Other files are copied, and every other entry is
                            // treated as a folder and copied whole.
                            if (k.EndsWith(".bmp"))
                            {
                                if (File.Exists(exportFilePath))
                                    File.Delete(exportFilePath);

                                if (File.Exists(k))
                                    File.Move(k, exportFilePath);
                            }
                            else if (File.Exists(k))
                            {
                                File.Copy(k, exportFilePath, true);
                            }
                            else
                            {
                                // The target folder is created before CopyDirectory fills it.
                                System.IO.Directory.CreateDirectory(exportFilePath);

                                FileUtil.CopyDirectory(k, exportFilePath);
                            }
                        }
                    }
                };

                WaitDialogForm.Show(copyAction);
                #endregion
            }
            return null;
        }

        /// <summary>
        /// 递归获取目录下的所有文件和子目录
        /// </summary>
        /// <param name="dir"></param>
        /// <returns></returns>
        public static IEnumerable<string> Director(string dir)
        {
            // Collects this folder's files, then everything under each subfolder (by recursion),
            // and finally the subfolders themselves. For a folder holding a.txt and sub\b.txt the
            // order is a.txt, sub\b.txt, sub. The folder passed in is not included.
            IEnumerable<string> paths = Directory.GetFiles(dir, "*", SearchOption.TopDirectoryOnly).ToList();

            foreach (var subDir in Directory.GetDirectories(dir, "*", SearchOption.TopDirectoryOnly))
            {
                paths = paths.Concat(Director(subDir));
            }

            paths = paths.Concat(Directory.GetDirectories(dir, "*", SearchOption.TopDirectoryOnly));

            return paths;
        }
        /// <summary>
        ///报表树状图初始化
        /// </summary>
        /// <param name="reportPath"></param>
        private void ReportItemsDictInit(string reportPath)
        {
            // A missing folder leaves ReportItemsDict as it was, uncleared.
            if(Directory.Exists(reportPath))
            {
                List<string> contentList = new List<string>();
                // Saved ticks are read only when batchexport.xml exists; otherwise every entry
                // starts unticked.
                if (AttachUtil.JudgeExistsOtherVersionFiles("batchexport.xml"))
                {
                    contentList = AttachUtil.GetAttachFileContent("batchexport.xml");
                }
                Dictionary<string, bool> dictionary = new Dictionary<string, bool>();
                if (contentList.Count != 0)
                {
                    foreach (var item in contentList)
                    {
                        // Each line is split at '&': the first part is the key and the second is
                        // parsed by Convert.ToBoolean ("True"/"False"). A repeated key makes Add
                        // throw, and a line without '&' fails on index 1.
                        dictionary.Add(item.Split('&')[0], Convert.ToBoolean(item.Split('&')[1]));
                    }
                }
                // Cleared so a rerun starts from the current disk contents only.
                ReportItemsDict.Clear();
                string shortPath = "";
                IEnumerable<string> FileReportName = null;
                Func<string, IEnumerable<string>> director = null;

                // Lists one folder's non-ignored top-level subfolders, sorted by path, with a
                // fixed set of names moved to the front.
                director = dir =>
                {
                    var dirs = Directory.GetDirectories(dir, "*", SearchOption.TopDirectoryOnly).
                        Where(x => !StringUtil.IsIgnoreFile(Path.GetFileName(x)))
                        .OrderBy(x => x).ToList();

                    // The layout is chosen by the name of reportPath's parent folder, not by the
                    // folder being listed.
                    var parentDirName = Path.GetFileName(Path.GetDirectoryName(reportPath));
                    if (parentDirName == "办公系统对接模板")
                    {
                        Action<string, List<string>> moveToFront = null;
                        // Moves an entry equal to input to index 0 and leaves the list alone when
                        // there is none. Each call puts its match first, so the last call wins:
                        // when all match, the order is 清单组价表, 招标书, 工料机, 输出报表, 施工组织设计, 造价文件, then
                        // the rest.
                        moveToFront = (input, list) =>
                        {
                            var index = list.IndexOf(input);
                            if (index != -1)
                            {
                                list.Remove(input);
                                list.Insert(0, input);
                            }
                        };
                        moveToFront("造价文件", dirs);
                        moveToFront("施工组织设计", dirs);
                        moveToFront("输出报表", dirs);
                        moveToFront("工料机", dirs);
                        moveToFront("招标书", dirs);
                        moveToFront("清单组价表", dirs);

                        // The filter rejects every file, so this branch returns folders only.
                        var files = Directory.GetFiles(dir, "*", SearchOption.TopDirectoryOnly)
                            .Where(x => { return false; })//去掉文件
                            .ToList();

                        return dirs.Concat(files);
                    }
                    else
                    {
                        // Same as the branch above, except that 驱动盘 takes the place of 工料机 in the
                        // front order.
                        Action<string, List<string>> moveToFront = null;
                        moveToFront = (input, list) =>
                        {
                            var index = list.IndexOf(input);
                            if (index != -1)
                            {
                                list.Remove(input);
                                list.Insert(0, input);
                            }
                        };
                        moveToFront("造价文件", dirs);
                        moveToFront("施工组织设计", dirs);
                        moveToFront("输出报表", dirs);
                        moveToFront("驱动盘", dirs);
                        moveToFront("招标书", dirs);
                        moveToFront("清单组价表", dirs);

                        var files = Directory.GetFiles(dir, "*", SearchOption.TopDirectoryOnly)
                            .Where(x => { return false; })//去掉文件
                            .ToList();

                        return dirs.Concat(files);
                    }
                };
                // The sequence is the top-level folders from director, followed by the full
                // Director listing of each non-ignored top-level folder (their files and
                // subfolders). The folders themselves therefore come first and their contents
                // after.
                FileReportName = new IEnumerable<string>[] { director(reportPath) }.Concat(Directory.GetDirectories(reportPath, "*", SearchOption.TopDirectoryOnly).Where(o => StringUtil.IsIgnoreFile(Path.GetFileName(o)) == false).Select(r => Director(r))).SelectMany(x => x);
                string[] arr = new string[FileReportName.Count()];
                FileReportName.ToArray().CopyTo(arr, 0);
                for (int i = 0; i < arr.Length; i++)
                {
                    // Only entries that start with reportPath as a plain string prefix become
                    // keys.
                    if (FileReportName.ToArray()[i].StartsWith(reportPath))
                    {
                        // Keys are the full paths (the copy below reads from them), so lines saved
                        // in batchexport.xml must use the same form to match.
                        shortPath = FileReportName.ToArray()[i];
                        // A path seen twice keeps its first entry.
                        if (!ReportItemsDict.ContainsKey(shortPath))
                        {
                            // The saved tick is used when batchexport.xml has this exact key;
                            // otherwise the entry starts unticked.
                            if (dictionary.Keys.Contains(shortPath))
                            {
                                ReportItemsDict.Add(shortPath, dictionary[shortPath]);
                            }
                            else
                            {
                                ReportItemsDict.Add(shortPath, false);
                            }
                        }
                    }
                }

                // Drops keys ending in ".doc" only; "a.docx" ends in "docx" and stays.
                ReportItemsDict = ReportItemsDict.Where(x => !x.Key.EndsWith(".doc")).ToDictionary(x => x.Key, x => x.Value);
            }
        }

        /// <summary>
        /// Reads every line of the file with the system default encoding.
        /// </summary>
        private List<string> GetFileContent(string path)
        {
            return File.ReadAllLines(path, Encoding.Default).ToList();
        }
        private void SetFileContent(string path, Dictionary<string, bool> reportItemsDict)
        {
            // Writes one "path&True"/"path&False" line per entry, the form ReportItemsDictInit
            // splits on '&' and parses with Convert.ToBoolean.
            var fileContent = reportItemsDict.Select(x => x.Key + "&" + x.Value).ToList();
            File.WriteAllLines(path, fileContent, Encoding.Default);
        }
    }
}

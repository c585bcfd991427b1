/*
 * Opens one or more project files picked in a file dialog. A first pass compares the picks with
 * the workspaces already open and stops the whole open when a picked file is one of them.
 * Otherwise a worker thread reads each file, either natively through the persistence adapter or,
 * for the listed foreign extensions, through CatalogData conversion in compatible mode, and gives
 * each document its own view. The thread start and a follow-up UI action are handed to a progress
 * window package, and both use isOpenNewFile. Two more commands open the project ledger, switching
 * 查询安装指导价 to TryGet for the call and restoring it afterwards.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.Actions
{
    /// <summary>
    /// 打开工程
    /// </summary>
    [Cmd("打开工程")]
    internal sealed class OpenFileAction : AppWorkspaceAction
    {
        /// <summary>
        /// 执行动作。将会在工作空间动作执行管理器中调用。
        /// </summary>
        /// <param name="appWorkspace"></param>
        /// <returns></returns>
        public override void PerformAction(IAppWorkspace appWorkspace)
        {
            // Records that the open was started by 打开工程, before any file is chosen.
            QdContext.CommKeyParam.开启前调用也 = 开启前调用也.打开工程;

            appWorkspace.SetAppStatus(UpdateStamp.Stamp);
            var openfile = new OpenFileDialog
            {
                Multiselect = true,
                Filter = "工程文件|*" + FileExtension.Document_Ex + "|晨曦计价2013文件|*.QDP;*.QDZ;*.JT2013;*.JT60;*.xml;*.zip"
            };

            // dontOpenFileAgain turns false on the first duplicate found and cancels every picked
            // file, not just the duplicate; isOpenNewFile records whether the thread opened
            // anything.
            var dontOpenFileAgain = true;
            var isOpenNewFile = false;

            if (openfile.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            var files = openfile.FileNames;

            // Only workspaces that hold a document are compared, and each picked file is checked
            // against each of them.
            foreach (Document document in
                from dw in appWorkspace.Cast<IDocumentWorkspace>()
                select dw.Document
                    into doc
                    where doc != null
                    select doc)
            {
                // break leaves only this inner loop, so the next open document is still compared
                // and may show its own message.
                for (var i = 0; i < files.Length; i++)
                {
                    // A file with the JG extension counts as a duplicate when it equals the
                    // document's FullPathBack or BackupFullPath; a template file counts as one
                    // when it equals BackupFullPath or FullPath.
                    if (files[i].EndsWith(Constants.JG_EXTENTION_NAME)
                        && (document.FullPathBack == files[i]
                        || files[i] == document.BackupFullPath))
                    {
                        MessageBox.Show(Lang._("C_OVERRIDE_DOWARD"));
                        dontOpenFileAgain = false;
                        break;
                    }

                    if (files[i].EndsWith(IOHelper.TemplateExtension)
                        && (document.BackupFullPath == files[i] || document.FullPath == files[i]))
                    { //禁止重复打开模板
                        MessageBox.Show(Lang._("C_OVERRIDE_DOWARD_T"));
                        dontOpenFileAgain = false;
                        break;
                    }
                }
            }
            if (!dontOpenFileAgain)
            {
                return;
            }

            var th = new System.Threading.Thread(() =>
            {
                for (var i = 0; i < files.Length; i++)
                {
                    var path = files[i];
                    // The picked file's attributes are reset to Normal before reading, which
                    // clears flags such as read-only.
                    File.SetAttributes(path, FileAttributes.Normal);
                    var dwOpened = appWorkspace.Cast<IDocumentWorkspace>();

                    // The comparison ignores case. A path matching none of these endings is read
                    // as a native project; any match goes to the compatible-mode branch below.
                    if (!path.EndsWith(Constants.TEMPLATE_WORKBOOK_EXTENTION_NAME, StringComparison.CurrentCultureIgnoreCase)
                        && !path.EndsWith(Constants.GC_WORKBOOK_EXTENTION_NAME, StringComparison.CurrentCultureIgnoreCase)
                        && !path.EndsWith(Constants.MIX_MODEL_FILE_EXTENTION_NAME, StringComparison.CurrentCultureIgnoreCase)
                        && !path.EndsWith(Constants.OLD_GC_FILE_EXTENTION_NAME, StringComparison.CurrentCultureIgnoreCase)
                        && !path.EndsWith(Constants.TEMPLATE_WORKBOOK_EXTENTION_NAME_OLD, StringComparison.CurrentCultureIgnoreCase)
                        && !path.EndsWith(Constants.ZIP_EXTENTION_NAME, StringComparison.CurrentCultureIgnoreCase)
                        && !path.EndsWith(Constants.ERROR_PATH, StringComparison.CurrentCultureIgnoreCase)
                        && !path.EndsWith(Constants.NEW_GCCLZB_Ext, StringComparison.CurrentCultureIgnoreCase)
                        )
                    {
                        var result = QdContext.PersistentAdatperManager.Read(path);

                        // An unreadable file shows a message, and the loop moves on to the next
                        // picked file.
                        if (!result.Success())
                        {
                            MessageBox.Show("工程文件不是有效文件！");
                            continue;
                        }

                        var doc = result.Document;
                        // A project kept with a password asks for it (QObject.CheckOpenPwdHandler); a
                        // wrong one leaves the file unopened.
                        if (doc.RcCryptInfo != null && !doc.RcCryptInfo.IsEmpty() && !doc.OnCheckOpenPwd(doc.RcCryptInfo))
                        {
                            appWorkspace.SetAppStatus("打开工程[" + Path.GetFileName(path) + "]失败。原因：密码错误");
                            continue;
                        }
                        // FullPath is set to the path as picked, and only after the password check
                        // passes.
                        doc.FullPath = path;


                        // The document opens in a new workspace (which takes the place of the blank
                        // one the window starts with).
                        appWorkspace.NewDocumentView(doc);
                        isOpenNewFile = true;
                    }
                    else
                    {
                        // Files are matched by name without extension, so a picked x.QDP counts as
                        // open when some document's BackupFullPath is x.zip in any folder. The
                        // return then ends the thread's loop, leaving any later picked files
                        // unopened.
                        foreach (var item in appWorkspace.Cast<IDocumentWorkspace>().Select(dw => dw.Document))
                        {
                            if (item != null && item.BackupFullPath != null &&
                                Path.GetFileNameWithoutExtension(item.BackupFullPath) == Path.GetFileNameWithoutExtension(path))
                            {
                                MessageBox.Show("该文件已打开！");
                                return;
                            }
                        }
                        // CatalogData loads the foreign file and reports an enLoadResult; in the
                        // default case, Msg carries the reason shown to the user.
                        var cd = new CatalogData(path);
                        var loadResult = cd.Load();

                        // The default, wrong-password and unknown-special cases skip the file with
                        // continue. The other named cases show their message, leave the switch and
                        // go on to the conversion below.
                        switch (loadResult)
                        {
                            case enLoadResult.Success:
                                break;
                            case enLoadResult.IsJiagonglogFile:
                                MessageBox.Show(Lang._("C_FAILEDJGFILE"), Lang._("C_TIP"), MessageBoxButtons.OK,
                                MessageBoxIcon.Information,
                                MessageBoxDefaultButton.Button1);
                                break;
                            case enLoadResult.WrongPassword:
                                appWorkspace.SetAppStatus("打开工程[" + Path.GetFileName(path) + "]失败。原因：密码错误");
                                MessageBox.Show(Lang._("C_WRONGPWD_OR_PROTECTED"), Lang._("C_TIP"), MessageBoxButtons.OK,
                                    MessageBoxIcon.Information,
                                    MessageBoxDefaultButton.Button1);
                                continue;
                            case enLoadResult.UnknowSpecialFile:
                                appWorkspace.SetAppStatus("打开工程[" + Path.GetFileName(path) + "]失败。原因：特异的文件");
                                MessageBox.Show(Lang._("C_UNKNOWSPECALFILE"), Lang._("C_TIP"), MessageBoxButtons.OK,
                                    MessageBoxIcon.Information,
                                    MessageBoxDefaultButton.Button1);
                                continue;
                            default:
                                appWorkspace.SetAppStatus("打开工程[" + Path.GetFileName(path) + "]失败。原因：" + cd.Msg);
                                MessageBox.Show("无法正确打开该文件:" + Environment.NewLine + cd.Msg);
                                continue;
                        }
                        MessageBox.Show("以兼容模式打开工程文件。");

                        // BackupPath is set to the picked file before conversion, and the
                        // converted document's title is the file name without its extension.
                        cd.BackupPath = path;
                        var pd = cd.ConvertToDocument();
                        pd.TitleDisplay = Path.GetFileNameWithoutExtension(path);
                        appWorkspace.NewDocumentView(pd);
                        isOpenNewFile = true;
                    }
                }
            });

            // Given to the progress package as its UI step. When isOpenNewFile is true, it removes
            // whichever document workspace is active at that moment, then reports 操作完成.
            var uiAction = new Action(() =>
            {
                if (isOpenNewFile)
                {
                    appWorkspace.RemoveDocumentWorkspace(appWorkspace.GetActiveDocumentWorkspace());
                }

                appWorkspace.SetAppStatus("操作完成");
            });

            // start only starts th and returns. The package receives it together with uiAction,
            // the status texts and a DataFormater, and cpf.Start begins the run.
            var start = new System.Threading.ThreadStart(th.Start);
            var state = "正在打开工程";
            var cpf = CommonProgressFormPackage.New(
                false,
                start,
                uiAction,
                state,
                "正在读取工程文件",
                "请稍候",
                string.Empty,
                "100%",
                false,
                null,
                new DataFormater()
                );
            cpf.Start();
        }
    }

    /// <summary>
    /// 显示工程台账 带清单库导入
    /// </summary>
    [Cmd("工程台账")]
    internal sealed class ShowFileListAction : AppWorkspaceAction
    {
        /// <summary>
        /// 执行动作。将会在工作空间动作执行管理器中调用。
        /// </summary>
        /// <param name="appWorkspace"></param>
        /// <returns></returns>
        public override void PerformAction(IAppWorkspace appWorkspace)
        {
            // Records the caller as 工程台账.
            QdContext.CommKeyParam.开启前调用也 = 开启前调用也.工程台账;

            // The current 查询安装指导价 is saved, set to TryGet for Summary, and put back after Summary
            // returns.
            var 查询安装指导价 = QdContext.CommKeyParam.查询安装指导价;
            QdContext.CommKeyParam.查询安装指导价 = enDo.TryGet;

            ProjectLedgerDialog.Summary(appWorkspace, false, false);
            QdContext.CommKeyParam.查询安装指导价 = 查询安装指导价;
        }
    }

    /// <summary>
    /// 显示工程台账 不带清单库导入
    /// </summary>
    [Cmd("工程台账1")]
    internal sealed class ShowFileListAction1 : AppWorkspaceAction
    {
        /// <summary>
        /// 执行动作。将会在工作空间动作执行管理器中调用。
        /// </summary>
        /// <param name="appWorkspace"></param>
        /// <returns></returns>
        public override void PerformAction(IAppWorkspace appWorkspace)
        {
            QdContext.CommKeyParam.开启前调用也 = 开启前调用也.工程台账;

            var 查询安装指导价 = QdContext.CommKeyParam.查询安装指导价;
            QdContext.CommKeyParam.查询安装指导价 = enDo.TryGet;

            // Same as 工程台账, except that loadListlib is false, so Summary is asked not to load the
            // list library.
            ProjectLedgerDialog.Summary(appWorkspace, false, false, loadListlib: false);
            QdContext.CommKeyParam.查询安装指导价 = 查询安装指导价;
        }
    }
}

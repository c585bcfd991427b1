/*
 * Refreshes a project from the SL file named by Arg1. With no argument it calls UpdateDocument. If
 * the SL file loads a project with the same Gcxm ShortName as the current global document, that
 * document is reloaded and marked dirty. Otherwise the loaded document replaces the global
 * document. If the SL file has changed, the user chooses to overwrite at the document's own path
 * or to save a copy under the marker folder; either way the previous document is closed and
 * disposed before the new file is generated.
 */
using System;
using System.IO;
using RaldaZa.QD2013.Base;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.ProjectManager;
using RaldaZa.QD2013.WorkSpace.Controls;


namespace RaldaZa.QD2013.WorkSpace.AppAction
{
    /// <summary>
    /// 被分析软件调用，此Action用于从SL文件更新项目。
    /// </summary>
    internal sealed class UpdateProjectFromSL : AppWorkspaceAction
    {
        public override void PerformAction(IAppWorkspace appWorkspace)
        {
            Logger.InfoFormat(@"执行UpdateProjectFromSL:url:{0} ", this.Argument.Arg1);
            long id = (long) QDBusiness.Utils.ManageUtils.StartTimeSpan(this.GetType().Name);
            try
            {
                bool ret;
                // With no path argument the workspace updates its own document, and a failure is
                // only logged.
                if (string.IsNullOrEmpty(this.Argument.Arg1))
                {
                    ret = appWorkspace.UpdateDocument();
                    if (!ret)
                    {
                        Logger.ErrorFormat(@"UpdateProjectFromSL_updateDocumentNoArg");
                    }
                    return;
                }

                var document = SlDocumentLoader.Load(this.Argument.Arg1) as Document;
                // Projects are matched by Gcxm ShortName. The current global document must be
                // non-null for the reload path.
                if (QDBusiness.Global.Document != null && document.Gcxm.ShortName == QDBusiness.Global.Document.Gcxm.ShortName)
                {
                    QDBusiness.Global.Document.ReLoadFile();
                    appWorkspace.SetDocumentDirty();
                    Logger.InfoFormat(@"UpdateProjectFromSL_reload");
                    return;
                }

                var previousDocument = QDBusiness.Global.Document;
                // The global document is replaced here and stays replaced even when no marker is
                // found below.
                QDBusiness.Global.Document = document;

                try
                {
                    var projectName = document.Gcxm.GetConfigValue(@"GCMC");
                    if (String.IsNullOrEmpty(projectName))
                    {
                        projectName = Path.GetFileNameWithoutExtension(this.Argument.Arg1);
                    }
                    var bs = this.GetProjectName(document);
                    var folderPath = appWorkspace.CurrentPrjPath;

                    if (String.IsNullOrEmpty(bs))
                    {
                        return;
                    }

                    // For example "D:\prj" and marker "A-s1" give "D:\prj\A-s1".
                    string projectPath = Path.Combine(folderPath, bs);
                    if (Global.MhtHasChanged(this.Argument.Arg1))//文件更改提示刷新
                    {
                        // Result 1 overwrites and 2 saves a copy; any other result leaves the
                        // files untouched.
                        var result = RaldaZa.XtraMsgBox.Show("是否更改，是否更改===生成项目" + bs + "，是否覆盖？", "系统提示", "覆盖保存", "另存为副本");
                        if (result == 1)//yes 
                        {
                            QDBusiness.Utils.ForumUtils.OpenDftPRogram(null);
                            var doc = previousDocument;
                            if (doc != null)
                            {
                                // The previous document runs its after-reload handler, closes its
                                // file and is disposed, in that order, before the new document is
                                // written.
                                doc.Doc_AfterReloadFile(doc);
                                doc.FileServer.CloseFile();
                                doc.Dispose();
                            }
                            QDBusiness.Global.Document = document;
                            GC.Collect();
                            document.GenDocumentFile(document.FilePath);
                            QDBusiness.Utils.ForumUtils.OpenDftPRogram(document.FilePath);
                            appWorkspace.AfterLoadDocument(true);
                        }
                        else if (result == 2)//no
                        {
                            QDBusiness.Utils.ForumUtils.OpenDftPRogram(null);
                            var doc = previousDocument;
                            if (doc != null)
                            {
                                doc.Doc_AfterReloadFile(doc);
                                doc.FileServer.CloseFile();
                                doc.Dispose();
                            }
                            QDBusiness.Global.Document = document;
                            GC.Collect();
                            // The copy goes to "<project folder>\<marker>.xm", for example
                            // "D:\prj\A-s1\A-s1.xm".
                            var xmFilePath = Path.Combine(projectPath, bs + @".xm");
                            document.GenDocumentFile(xmFilePath);
                            QDBusiness.Utils.ForumUtils.OpenDftPRogram(xmFilePath);
                            appWorkspace.AfterLoadDocument(true);
                        }
                    }
                }
                finally
                {
                }
            }
            catch (Exception ex)
            {
                // Every exception is swallowed. A "取消操作" AppSpecificException returns without
                // stopping the timer, while any other exception falls through to StopTimeSpan.
                if (ex is AppSpecificException && ex.Message == @"取消操作")
                {
                    return;
                }
            }
            QDBusiness.Utils.ManageUtils.StopTimeSpan(ref id);
        }

        public UpdateProjectFromSL()
        {
            
        }
    }
}

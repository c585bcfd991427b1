/*
 * Decides, when a project is closed, whether it must first be checked, and runs that check off the
 * UI thread in the QPF progress window. CheckBeforeClose sets checking for a changed document that
 * passes NeedCheck, then runs Document.CheckAll. Entries for invalid links are dropped, and an
 * empty result closes the workspace at once. Otherwise the result stays in CheckResult, and its
 * first entry is bound to the error display unless a project scope step is pending. Aborting the
 * progress window hands over to CloseMe, while KeepDefaultDocument keeps a default document open
 * by turning it to the project scope view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QdViewShare.Check;
using RaldaZa.UIControl;

namespace RaldaZa.QD2013.Actions
{
    /// <summary>
    /// The check on close of 工程.关闭 and the default document it keeps open: a changed project
    /// that needs its check is checked with the 一键检查 check items (Document.CheckAll) in the
    /// check's progress window (QPF), and closes only when nothing is left to fix.
    /// </summary>
    partial class CloseWorkspaceAction
    {
        //用来判断该工程是否需要检查
        private bool NeedCheck(Document document)
        {
            // With _needCheck off, no document is checked; with it on, CurrentProjScope.NeedCheck
            // forces a check for any window.
            if (_needCheck)
            {
                if (CurrentProjScope.NeedCheck)
                {
                    return true;
                }

                //工程量，检查工程量
                if (document.WindowTypeName.Contains("02"))
                {
                    // The window type name is tested by substring in this order, so a name holding
                    // both "02" and "03" counts as a quantity window and is always checked.
                    return true;
                }

                //主材表，检查主材表
                else if (document.WindowTypeName.Contains("03"))
                {
                    // Option 8 decides main-material windows, option 9 material windows and option
                    // 6 the list-pricing view; any other window is checked.
                    return CurrentProjScope.Checkoption8;
                }

                //材料表，检查材料
                else if (document.WindowTypeName.Contains("11"))
                {
                    return CurrentProjScope.Checkoption9;
                }

                //清单计价表检查清单计价表
                else if (document.WindowTypeName == WindowTypes.ListView)
                {
                    return CurrentProjScope.Checkoption6;
                }

                //其它的都检查
                else
                {
                    return true;
                }


            }
            return false;
        }

        partial void KeepDefaultDocument(IAppWorkspace appWorkspace, IDocumentWorkspace dw, Document document, ref bool kept)
        {
            // A default document is not closed: its workspace turns to the project scope view, and
            // kept tells the caller so.
            if (document.IsDefault)
            {
                var f9 = appWorkspace.GetAppWindow(WindowTypes.ProjectScopeView);
                dw.ActiveExpansionViewName = f9.ViewName;
                kept = true;
                return;
            }
        }

        partial void CheckBeforeClose(IAppWorkspace appWorkspace, IDocumentWorkspace dw, Document document, ref bool checking)
        {
            //工程有修改且需要检查时，自动执行检查工程
            if (document != null && document.DirtyFlags.Dirty && NeedCheck(document))
            {
                // checking tells the caller that the close is now left to the check below.
                checking = true;
                Dictionary<Element, List<ElementCheckItem>> result;

                //运行检查项函数
                var start = new ThreadStart(() =>
                {
                    result = document.CheckAll();
                    var pnew = new KeyValuePair<Element, List<ElementCheckItem>>(null, null);
                    if (result.Count > 0)
                    {
                        // Entries keyed by a line or quantity link whose IsValid is false are
                        // removed before the count, so they never hold the close back.
                        var otherDelItem = result.Where(kv =>
                             kv.Key is QdLineLink && (kv.Key as QdLineLink).IsValid == false
                            || kv.Key is QdQuantityLink && (kv.Key as QdQuantityLink).IsValid == false
                            ).ToList();
                        if (otherDelItem.Count() > 0)
                        {
                            foreach (var item in otherDelItem)
                            {
                                result.Remove(item.Key);
                            }
                        }
                    }

                    if (result.Count > 0)
                    {
                        // Only the first remaining entry is bound; with three flagged elements,
                        // only the first one's errors are shown.
                        pnew = result.First();
                    }

                    if (pnew.Value != null && pnew.Key != null && !CurrentProjScope.NeedCurrentProjScopeStep)
                    {
                        //清除上个工程未清除的历史记录
                        if (CheckResult != null && CheckResult.ContainsKey(pnew.Key))
                            CheckResult.Remove(pnew.Key);

                        //绑定错误事件
                        BindErrorInfo(pnew);
                    }

                    // CheckResult is replaced on each run, so it holds only this project's
                    // findings.
                    CheckResult = result;
                    if (result.Count == 0)
                    {
                        // With nothing left to fix, the workspace is removed, the closed event is
                        // raised, the document is closed and the progress window is finished, all
                        // on the check's thread.
                        appWorkspace.RemoveDocumentWorkspace(dw);
                        dw.DataProvider.RaiseDocumentClosedEvent(dw.Document);
                        dw.CloseDocument();
                        QPF.CheckFinished();
                        return;
                    }
                });

                var uiAction = new Action(() =>
                {
                    // The status is cleared and abort is wired to CloseMe, so stopping the check
                    // still closes the project.
                    QPF.SetCheckStatus(string.Empty)
                       .SetCheckAbortEvent(new EventHandler((o, a) => { CloseMe(); }));

                    QPF.TopMost = true;
                });
                QPF.StartProgress(start, uiAction, false, null, QPF.Status, new DataFormater());
            }
        }

        /// <summary>
        /// 错误列表中点击关闭按钮
        /// </summary>
        private void CloseMe()
        {
            CommonProgressFormPackage cpf = null;
            // The close runs on its own thread, which the progress form's work starts and joins;
            // at the end, the thread asks the form to close through cpf.Do.
            var th = new Thread(() =>
            {
                var appWorkspace = Global.AppWorkspace;
                var dw = _closeMe == null
                                    ? appWorkspace.GetActiveDocumentWorkspace()
                                    : _closeMe;
                appWorkspace.Close(dw);
                appWorkspace.SetAppStatus("工程已关闭 - 打开" + UpdateStamp.Stamp);
                appWorkspace.Close(dw);
                dw.EventHandleManager.Trigger(new StateChanged(true, dw.Document));
                cpf.Do(() => cpf.Close());
            });

            cpf = CommonProgressFormPackage.New(
                true,
                () =>
                {
                    th.Start();
                    th.Join();
                },
                "正在关闭工程",
                "请稍等片刻……",
                "0%",
                "100%",
                true
                );

            cpf.Start();

        }
    }
}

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
    /// 关闭活动工作空间
    /// </summary>
    [Cmd("工程.关闭")]
    internal sealed partial class CloseWorkspaceAction : AppWorkspaceAction, RaldaZa.QD2013.QdViewShare.Check.IAutoCheck
    {
        /// <summary>
        /// Null means act on the active document workspace. The constructor sets it to target a
        /// specific workspace.
        /// </summary>
        private IDocumentWorkspace _closeMe;
        private bool _cancelled;
        /// <summary>
        /// Result of the latest automatic check. It is reset to null at the start of each
        /// PerformAction.
        /// </summary>
        private Dictionary<Element, List<ElementCheckItem>> CheckResult { get; set; }
        /// <summary>
        /// Runs only on the no-check close path below.
        /// </summary>
        public AppWorkspaceAction NextStepAction { get; set; }//检查完成后下一步要执行的动作

        #region implementIAutoCheck

        /// <summary>
        /// Whether this close checks a changed project first (NeedCheck): set for 工程.关闭 as the
        /// program runs it on the active project; false for a given workspace (a window already
        /// closing, 工程.关闭全部), which closes without the check.
        /// </summary>
        public bool _needCheck = false;

        #endregion

        public bool Cancelled
        {
            get
            {
                return _cancelled;
            }
        }

        /// <summary>
        /// 执行动作。将会在工作空间动作执行管理器中调用。
        /// </summary>
        /// <param name="appWorkspace"></param>
        /// <returns></returns>
        public override void PerformAction(IAppWorkspace appWorkspace)
        {
            IDocumentWorkspace dw;

            // With no workspace given and no view on the active one, it is closed at once. No
            // check runs and NextStepAction is not called.
            if (_closeMe == null)
            {
                dw = appWorkspace.GetActiveDocumentWorkspace();
                // A changed project is asked about as 工程.关闭全部 asks; 否 leaves it open.
                if (dw.Document != null && dw.Document.DirtyFlags.Dirty
                    && MessageBox.Show(appWorkspace.AsForm(), Lang._("C_REQ_CONFIRM_CLOSE"), dw.Document.DefaultName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    _cancelled = true;
                    return;
                }
                if (dw.ActiveExpansionView == null)
                {
                    appWorkspace.RemoveDocumentWorkspace(dw);
                    dw.DataProvider.RaiseDocumentClosedEvent(dw.Document);
                    dw.CloseDocument();
                    return;
                }
            }
            else
            {
                dw = _closeMe;
            }

            CheckResult = null;
            var document = dw.Document;

            // A default document is never closed here (see KeepDefaultDocument).
            bool kept = false;
            KeepDefaultDocument(appWorkspace, dw, document, ref kept);
            if (kept)
            {
                return;
            }

            // A changed document that needs its check is checked first and closed by the check
            // (see CheckBeforeClose).
            bool checking = false;
            CheckBeforeClose(appWorkspace, dw, document, ref checking);
            if (!checking)
            {//不检查直接关闭
                // NextStepAction runs after the close and before the document window closes.
                appWorkspace.RemoveDocumentWorkspace(dw);
                if (NextStepAction != null)
                {
                    NextStepAction.PerformAction(appWorkspace);
                }

                dw.DataProvider.RaiseDocumentClosedEvent(dw.Document);
                dw.CloseDocument();
            }
        }

        /// <summary>
        /// Sets kept when the document is the default one, which stays open (the project scope
        /// view is shown instead). Written in CloseWorkspaceAction.Check.cs.
        /// </summary>
        partial void KeepDefaultDocument(IAppWorkspace appWorkspace, IDocumentWorkspace dw, Document document, ref bool kept);

        /// <summary>
        /// Sets checking when the document has changed and needs its check: the check then runs
        /// and closes the workspace itself when nothing is left to fix. Written in
        /// CloseWorkspaceAction.Check.cs.
        /// </summary>
        partial void CheckBeforeClose(IAppWorkspace appWorkspace, IDocumentWorkspace dw, Document document, ref bool checking);

        public void ProgressIncrease()
        {
            ;
        }

        public void ProgressReset()
        {
            ;
        }

        public void AbortCheck()
        {
            ;
        }

        public void CheckFinished()
        {
            ;
        }

        /// <summary>
        /// 设置当前检查状态
        /// </summary>
        /// <param name="status"></param>
        public void SetCheckStatus(string status)
        {

        }

        public void BindErrorInfo(KeyValuePair<Element, List<ElementCheckItem>> value)
        {
            // The element and the check items it fails are listed in the check's progress window.
            QPF.BindErrorInfo(value);
        }

        /// <summary>
        /// Closes whichever document workspace is active when PerformAction runs, after its check.
        /// </summary>
        public CloseWorkspaceAction()
        {
            _needCheck = true;
        }

        /// <param name="closeMe"></param>
        public CloseWorkspaceAction(IDocumentWorkspace closeMe)
        {
            _closeMe = closeMe;
        }
    }
}

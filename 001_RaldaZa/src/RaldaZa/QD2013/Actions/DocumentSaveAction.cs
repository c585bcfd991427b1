using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QdViewShare.Check;

namespace RaldaZa.QD2013.Actions
{
    /// <summary>
    /// 保存工程
    /// </summary>
    [Cmd("工程.保存")]
    public sealed class DocumentSaveAction : AppWorkspaceAction
    {
        /// <summary>
        /// 执行动作。将会在工作空间动作执行管理器中调用。
        /// </summary>
        /// <param name="appWorkspace"></param>
        /// <returns></returns>
        public override void PerformAction(IAppWorkspace appWorkspace)
        {
            var dw = appWorkspace.GetActiveDocumentWorkspace();

            // A workspace that holds no project writes and announces nothing.
            if (dw.Document == null)
            {
                return;
            }

            var document = dw.Document;

            // Calculates the project and writes it back to the document's existing file (a document without one asks for it).
            var result = dw.DoSave(true);
            var v = result
                ? "保存工程成功"
                : "保存工程失败";

            // These events and the title, status and alert updates run whether or not the write
            // succeeded. Only the message text differs.
            dw.DataProvider.RaiseDocumentChangedEvent(dw, document);
            dw.RefreshActiveExpansionView();

            ((System.Windows.Forms.Form)dw.WorkForm).Text = dw.GetFriendlyName();
            appWorkspace.SetAppStatus(v);
            appWorkspace.ShowPopMsg(v);
        }

        /// <summary>
        /// The save calculates the project itself, before it writes.
        /// </summary>
        public override bool OnCalc
        {
            get { return false; }
        }
    }
}

using System.Windows.Forms;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QdViewShare.Check;
using DevExpress.XtraEditors;

namespace RaldaZa.QD2013.Actions
{
    /// <summary>
    /// 另外存储工程
    /// </summary>
    [Cmd("工程.另存为")]
    public sealed class DocumentSaveAsAction : AppWorkspaceAction
    {
        /// <summary>
        /// 执行动作。将会在工作空间动作执行管理器中调用。
        /// </summary>
        /// <param name="appWorkspace"></param>
        /// <returns></returns>
        public override void PerformAction(IAppWorkspace appWorkspace)
        {
            var dw = appWorkspace.GetActiveDocumentWorkspace();
            var document = dw.Document;
            // Unlike DocumentSaveAction, there is no InvalidWorkspace check before the document is
            // fetched.
            // DoSaveAs always asks for the file, so the project keeps its file when the dialog is cancelled.
            var result = dw.DoSaveAs();
            var v = result
                ? "工程保存成功"
                : "工程保存失败";

            // This follows the same post-save sequence as DocumentSaveAction and runs whatever the
            // write result was.
            dw.DataProvider.RaiseDocumentChangedEvent(dw, document);
            dw.RefreshActiveExpansionView();

            ((System.Windows.Forms.Form)dw.WorkForm).Text = dw.GetFriendlyName();
            appWorkspace.SetAppStatus(v);
            appWorkspace.ShowPopMsg(v);
        }
    }
}

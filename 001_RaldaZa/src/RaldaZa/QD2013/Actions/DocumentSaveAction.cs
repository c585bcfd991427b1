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

            // An InvalidWorkspace holds no project, so nothing is written or announced.
            if (dw.Content is InvalidWorkspace)
            {
                return;
            }

            var document = dw.Document;

            // Writes back to the document's existing FullPath.
            var result = document.WriteToFile(document.FullPath);
            var v = (result.Success())
                ? "保存工程成功"
                : "保存工程失败";

            // These events and the title, status and alert updates run whether or not the write
            // succeeded. Only the message text differs.
            dw.EventHandleManager.Trigger(new StateChanged(false, document));
            dw.EventHandleManager.Trigger(new DataLoad());

            dw.GetView().ViewPublicMethods().SetTitle(document.FileCaption());
            appWorkspace.SetAppStatus(v);
            appWorkspace.ShowPopMsg(v);

            dw.GetView().ViewOperatingManager().SendObjectToNextSequence(null);

            // Only View102 windows get the extra save event, and it is raised after the general
            // refresh.
            if (document.WindowTypeName == WindowTypes.View102)
            {
                //触发02表的保存事件
                dw.EventHandleManager.Trigger(new Save102_Event(document));
            }
        }
    }
}

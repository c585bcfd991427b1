using RaldaZa.QD2013.QdViewShare.Check;

namespace RaldaZa.QD2013.Actions
{
    /// <summary>
    /// 设置工程密码
    /// </summary>
    [Cmd("工程.设置密码")]
    public sealed class 设置工程密码动作 : DocumentWorkspaceAction
    {
        /// <summary>
        /// 执行动作。将会在工作空间动作执行管理器中调用。
        /// </summary>
        /// <param name="workspace"></param>
        /// <returns></returns>
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            var dw = workspace;
            var document = dw.Document;
            // pwd_ChangePwdInner and pwd_ChangePwdFinished surround the dialog. Finished is raised
            // whether the user confirms or cancels.
            dw.EventHandleManager.Trigger(new pwd_ChangePwdInner());

            {
                var form = new set_Pwd(document);
                if (form.ShowDialog(dw.GetWindow()) == System.Windows.Forms.DialogResult.OK)
                {
                    // Nothing is written to disk here, which is why the message tells the user to
                    // save the project.
                    dw.EventHandleManager.Trigger(new StateChanged(false, document));
                    System.Windows.Forms.MessageBox.Show(@"设置成功！请保存工程文件以使您的设置生效。");
                }
            }

            dw.EventHandleManager.Trigger(new pwd_ChangePwdFinished());
            // Returns null, so setting a password adds no undo entry.
            return null;
        }
    }
}

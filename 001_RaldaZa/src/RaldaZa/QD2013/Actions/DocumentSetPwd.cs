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
            // The project's password is kept as its encryption info (RcCryptInfo, the password's
            // MD5): a project with one asks for the old password before a new one is taken.
            {
                RaldaZa.Framework.Core.RcCryptInfo cryptInfo = document.RcCryptInfo;
                bool isNew = cryptInfo == null || cryptInfo.IsEmpty();
                string password = null;
                if (RaldaZa.Framework.UIBase.ChangeOrNewPasswordForm.ChangeOrNewPassword(isNew, ref password, old => cryptInfo.CheckPwd(old)))
                {
                    // Nothing is written to disk here, which is why the message tells the user to
                    // save the project.
                    document.RcCryptInfo = new RaldaZa.Framework.Core.RcCryptInfo(password, RaldaZa.Framework.Core.RcCryptLv.Sample);
                    document.DirtyFlags.DocDataChanged = true;
                    document.DirtyFlags.Dirty = true;
                    System.Windows.Forms.MessageBox.Show(@"设置成功！请保存工程文件以使您的设置生效。");
                }
            }

            // Returns null, so setting a password adds no undo entry.
            return null;
        }
    }
}

using System.Windows.Forms;
using RaldaZa.QD2013.Main;

namespace RaldaZa.QD2013.QdViewShare.Command
{
    /// <summary>
    /// A page the main window embeds (about, work configuration): it shows the signed-in user, and
    /// is refreshed when the user signs out.
    /// </summary>
    public class QdMainFormEmbedCmd : AppWorkspaceAction
    {
        public QdMainFormEmbedCmd(string command, string title)
        {
            this.CmdName = command;
            this.Title = title;
            this.UserInfo = "";
        }

        public string Title { get; private set; }

        /// <summary>
        /// The user info the page shows (the session's 用户信息).
        /// </summary>
        public string UserInfo { get; private set; }

        public void RefreshUserInfo()
        {
            this.UserInfo = (Session.dataProvider.Properties[SessionData.用户信息] as string) ?? "";
        }

        public override void PerformAction(IAppWorkspace appWorkspace)
        {
            this.RefreshUserInfo();
            MessageBox.Show(appWorkspace.MainForm, this.UserInfo, this.Title);
        }
    }
}

using RaldaZa.QD2013;
using System.Windows.Forms;
using RaldaZa.Framework.Common;
using System.Net.Mail;
using System.ServiceModel;
using RaldaZa.Framework.Core;
using RaldaZa.QD2013.WorkSpace.Forms;

namespace FeedbackCommands
{
    /// <summary>
    /// 意见反馈
    /// </summary>
    [Cmd("意见反馈")]
    internal sealed class FeedbackCommand : AppWorkspaceAction
    {
        /// <summary>
        /// Shows the program's feedback form (问题反馈) over the main window.
        /// </summary>
        public override void PerformAction(IAppWorkspace appWorkspace)
        {
            using (var form = new FeedBackForm())
                form.ShowDialog(appWorkspace.MainForm);
        }
    }
}

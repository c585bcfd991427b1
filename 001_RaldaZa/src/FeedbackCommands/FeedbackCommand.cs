using RaldaZa.QD2013;
using RaldaZa.QD2013.Common;
using RaldaZa.QD2013.UserControls.UserLeaveWord;
using System.Windows.Forms;
using RaldaZa.Framework.Common;
using System.Net.Mail;
using RaldaZa.Framework.Common.Security;
using System.ServiceModel;
using RaldaZa.Framework.Core;
using 关键数据统计;
using QdDocSecurity.Override;
using A8nJhEtaniFXiQlsXtV;

namespace FeedbackCommands
{
    /// <summary>
    /// 意见反馈
    /// </summary>
    [Cmd("意见反馈")]
    internal sealed class FeedbackCommand : AppWorkspaceAction
    {
    }
}

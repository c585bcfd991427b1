using RaldaZa.QD2013;
using System.Windows.Forms;
using RaldaZa.Framework.Common;
using System.Net.Mail;
using System.ServiceModel;
using RaldaZa.Framework.Core;
using 关键数据统计;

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

/*
 * A sealed AppWorkspaceAction for 工程.关闭全部 that keeps one cancelled flag, false at start.
 */
using RaldaZa.QD2013;
using System.Windows.Forms;

namespace CloseCommands
{
    /// <summary>
    /// 关闭所有工程
    /// </summary>
    [Cmd("工程.关闭全部")]
    internal sealed class CloseAllCommand : AppWorkspaceAction
    {
        private bool cancelled;
    }
}

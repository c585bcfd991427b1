using RaldaZa.QD2013.Base;
using RaldaZa.QD2013.WorkSpace.Controls;

namespace RaldaZa.QD2013.WorkSpace.AppAction
{
    /// <summary>
    /// 远程控制Action
    /// </summary>
    [Cmd("远程控制")]
    internal sealed class RemoteControl : AppWorkspaceAction
    {
        /// <summary>
        /// 执行任务
        /// </summary>
        /// <param name="appWorkspace">主程序</param>
        public override void PerformAction(IAppWorkspace appWorkspace)
        {
        }
    }
}

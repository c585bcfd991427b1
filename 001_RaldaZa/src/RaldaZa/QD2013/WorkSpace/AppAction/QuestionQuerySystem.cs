/*
 * Registers the 问题查询系统 menu command, whose action does nothing when run.
 */
using RaldaZa.QD2013.Base;
using RaldaZa.QD2013.WorkSpace.Controls;

namespace RaldaZa.QD2013.WorkSpace.AppAction
{
    /// <summary>
    /// 菜单《算量服务-问题查询系统》
    /// </summary>
    [Cmd(@"问题查询系统")]
    internal class QuestionQuerySystem : AppWorkspaceAction
    {
        public override void PerformAction(IAppWorkspace appWorkspace) { }
    }
}

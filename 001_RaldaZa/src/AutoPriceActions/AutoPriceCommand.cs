using SharedState;
using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;

namespace AutoPriceActions
{
    /// <summary>
    /// 工程自动调价
    /// </summary>
    /// 禁止进行自动保存
    [DisableAutoSave]
    [Cmd("工程.工程自动调价")]
    [MemberAction]
    internal class AutoPriceCommand : DocumentWorkspaceAction
    {
    }
}

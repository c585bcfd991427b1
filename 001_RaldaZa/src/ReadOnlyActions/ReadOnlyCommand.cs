using RaldaZa.QD2013;

namespace ReadOnlyActions
{
    /// <summary>
    /// 设置只读
    /// </summary>
    [Cmd("工程.只读")]
    internal class ReadOnlyCommand : DocumentWorkspaceAction
    {
    }
}

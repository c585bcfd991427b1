using RaldaZa.QD2013;
using RaldaZa.QD2013.Common;
using RaldaZa.QD2013.FileOperator;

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

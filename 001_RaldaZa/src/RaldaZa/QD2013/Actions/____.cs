using DevExpress.Spreadsheet;
using DevExpress.Utils;
using RaldaZa.Framework.Core;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.Actions
{
    /// <summary>
    /// Audit conversion; the flags record whether the run was cancelled and whether it succeeded.
    /// </summary>
    [Cmd("工程.审核")]
    public class 工程审核 : DocumentWorkspaceAction
    {
        private bool isCancel = false;

        private bool isSuccess = false;
    }
}

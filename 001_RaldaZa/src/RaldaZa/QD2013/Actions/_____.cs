using DevExpress.Spreadsheet;
using DevExpress.Utils;
using RaldaZa.Framework.Core;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.Actions
{
    /// <summary>
    /// Tender-cap price conversion; IsToKZJ is public so callers can choose the direction.
    /// </summary>
    [Cmd("工程.控制价")]
    public class 工程控制价 : DocumentWorkspaceAction
    {
        public bool IsToKZJ;

        private bool isCancel;

        private bool isSuccess;
    }
}

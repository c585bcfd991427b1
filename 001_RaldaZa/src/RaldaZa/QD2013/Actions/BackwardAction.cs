/*
 * Command bound to 工程.向后导航: it hands the whole step to the workspace's DoBackward and checks
 * nothing itself, so what happens when there is no earlier place is decided by DoBackward.
 */
using RaldaZa.Framework.Common;
using RaldaZa.Framework.Core;
using DevExpress.XtraSpreadsheet;
using DevExpress.Spreadsheet;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.Data;
using System.Windows.Forms;
using DevExpress.Utils;

namespace RaldaZa.QD2013.Actions
{
    /// <summary>
    /// 向后导航
    /// </summary>
    [Cmd("工程.向后导航")]
    public sealed class BackwardAction : DocumentWorkspaceAction
    {
        /// <summary>
        /// 退回上一个定位（工作区的定位栈）。导航不改数据，不记入历史，返回 null。
        /// </summary>
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            workspace.DoBackward();
            return null;
        }
    }
}

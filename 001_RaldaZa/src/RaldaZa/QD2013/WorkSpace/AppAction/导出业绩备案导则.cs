/*
 * Toolbar command that hands the 业绩备案 export to BaseFjDzExportAction.ExeExport, which shows the
 * options dialog, writes the exchange file and opens it, or shows the error.
 */
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDBusiness.Utils;
using RaldaZa.QD2013.QDBusiness;
using RaldaZa.Framework.Core;
using System.Windows.Forms;
using RaldaZa.QD2013.Lock;

namespace RaldaZa.QD2013.WorkSpace.AppAction
{
    /// <summary>
    /// 业绩备案导则Sheet解析
    /// </summary>
    [DisableAutoSave]
    [DisableAutoCalc]
    [Cmd("工程.导出业绩备案导则")]
    sealed class 导出业绩备案导则 : DocumentWorkspaceAction
    {

        /// <summary>
        /// 执行成功返回IHistoryMemento，否则返回null
        /// </summary>
        /// <param name="workspace"></param>
        /// <returns></returns>
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            // This kind becomes the export's Mode, report name and message title; it is not in
            // UnpricedKinds, so the file carries prices.
            string kind = "业绩备案导则";//工具栏上的按钮名称和此处要一致
            new BaseFjDzExportAction().ExeExport(workspace, kind, FjDzType.业绩备案);
            return null;
        }

    }
}

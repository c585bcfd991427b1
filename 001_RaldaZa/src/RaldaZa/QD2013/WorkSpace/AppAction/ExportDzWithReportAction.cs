/*
 * Export action that keeps the target path and export options passed to its constructor, and a
 * result object made during construction; all three are read-only afterwards.
 */
using System.Windows.Forms;
using RaldaZa.Framework.Core.Config;
using RaldaZa.QD2013.Common;
using RaldaZa.QD2013.Common.Common;
using RaldaZa.QD2013.Common.PriceFile;
using RaldaZa.QD2013.Common.Report;
using RaldaZa.QD2013.QDBusiness;
using RaldaZa.QD2013.QDBusiness.Document;
using RaldaZa.QD2013.QDBusiness.Report;
using RaldaZa.QD2013.QDBusiness.Save;
using RaldaZa.QD2013.WorkSpace.Forms;
using System.Drawing.Imaging;
using MessageBox = DevExpress.XtraEditors.XtraMessageBox;

namespace RaldaZa.QD2013.WorkSpace.AppAction
{
    /// <summary>
    /// 导出电子文件并附带导出Excel
    /// </summary>
    public class ExportDzWithReportAction : DocumentWorkspaceAction
    {
        /// <summary>
        /// Path to export to, kept as passed; it is not checked here, so a null or empty path is
        /// kept unchanged.
        /// </summary>
        private readonly string filePath;
        private readonly FjdzExportOption option;
        private readonly ExportDzActionResult ActionResult;

        #region ctor
        public ExportDzWithReportAction(string _filePath,FjdzExportOption opt)
        {
            this.filePath = _filePath;
            this.option = opt;
            // The result is created during construction, so it is never null.
            ActionResult = new ExportDzActionResult();
        }
        #endregion
    }
}

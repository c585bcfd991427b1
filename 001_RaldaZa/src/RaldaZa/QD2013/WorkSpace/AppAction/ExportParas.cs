/*
 * Carries the choices for one electronic bid-data export, from the options dialog to the export
 * routine. The commands seed FileName and DzVer, the options dialog edits the object, and the
 * caller sets Mode and QbOptions before handing it on. Every member is plain get/set storage with
 * no validation or defaults beyond the language's own. 是否实名制 and 是否新的软硬件信息 combine private flag
 * methods that each return false, so both always return false.
 */
using RaldaZa.Framework.Core.MBFile;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Web;
using System.Windows.Forms;

namespace RaldaZa.QD2013.WorkSpace.AppAction
{
    public partial class ExportParas
    {
        #region ...
        /// <summary>
        /// The export kind set by the menu commands just before export, such as yslclj or yslv1 to
        /// yslv5. It is stored here without checks.
        /// </summary>
        private string mode;
        private string savePath;
        private string fileName;
        private string dzVer;
        /// <summary>
        /// Maps each model element to its list of check items. Nothing in this class fills or reads
        /// it, and it stays null until a caller assigns it.
        /// </summary>
        private Dictionary<RaldaZa.QD2013.Model.Element, List<RaldaZa.QD2013.QdViewShare.Check.ElementCheckItem>> checkResult;
        private List<RaldaZa.QD2013.QDBusiness.FjdzExportOption> optionList;
        private bool isOverride;
        private bool exportExcelOfCbr;
        private bool changeJss;
        /// <summary>
        /// Stays null until a command copies in the result of QbOptionsDlg.ShowIt. 导出导则 never sets
        /// it.
        /// </summary>
        private RaldaZa.QD2013.QDBusiness.Qb.QbOptions qbOptions;
        private bool silent;
        private string silentTbFile;
        #endregion

        #region ...
        public string Mode { get { return this.mode; } set { this.mode = value; } }
        public string SavePath { get { return this.savePath; } set { this.savePath = value; } }
        public string FileName { get { return this.fileName; } set { this.fileName = value; } }
        public string DzVer { get { return this.dzVer; } set { this.dzVer = value; } }
        public Dictionary<RaldaZa.QD2013.Model.Element, List<RaldaZa.QD2013.QdViewShare.Check.ElementCheckItem>> CheckResult { get { return this.checkResult; } set { this.checkResult = value; } }
        public List<RaldaZa.QD2013.QDBusiness.FjdzExportOption> OptionList { get { return this.optionList; } set { this.optionList = value; } }
        public bool IsOverride { get { return this.isOverride; } set { this.isOverride = value; } }
        public bool ExportExcelOfCbr { get { return this.exportExcelOfCbr; } set { this.exportExcelOfCbr = value; } }
        public bool ChangeJss { get { return this.changeJss; } set { this.changeJss = value; } }
        public RaldaZa.QD2013.QDBusiness.Qb.QbOptions QbOptions { get { return this.qbOptions; } set { this.qbOptions = value; } }

        /// <summary>
        /// Stored only. Whatever treats it as a no-dialog run must read this flag together with
        /// SilentTbFile.
        /// </summary>
        public bool Silent { get { return this.silent; } set { this.silent = value; } }

        public string SilentTbFile { get { return this.silentTbFile; } set { this.silentTbFile = value; } }

        // The bid export window's print choices: the bill kind (QdLx), the report file, the name management,
        // the budget program, the explanation, the report kind and the file.
        public string QDLX { get; set; }
        public string ReportPath { get; set; }
        public bool IsUseMcgl { get; set; }
        public bool IsYscxzz { get; set; }
        public bool IsExportExplanation { get; set; }
        public string ExportType { get; set; }
        public string File { get; set; }

        public bool 是否实名制()
        {
            // Both flags must hold. Because both helpers return false, the && stops at the first
            // one.
            return 是否带eclbValue() && 是否带flknValue();
        }
        public bool 是否新的软硬件信息()
        {
            // The parentheses do not change the result, since && is associative: all five flags
            // must be true. The first false flag, cj, ends the evaluation.
            return 是否带cjValue() && 是否带bbValue() && (是否带nameValue() && 是否带licenseValue()) && 是否带versionValue();
        }
        #endregion


        // The lock's real-name and software/hardware information (eclb, flkn, cj, bb, name, license,
        // version) the exchange file may carry. No lock is read, so the export carries none of them.
        private bool 是否带eclbValue() { return false; }
        private bool 是否带flknValue() { return false; }
        private bool 是否带cjValue() { return false; }
        private bool 是否带bbValue() { return false; }
        private bool 是否带nameValue() { return false; }
        private bool 是否带licenseValue() { return false; }
        private bool 是否带versionValue() { return false; }
    }
}

/*
 * Fills the SQLite data file behind a report for the focused catalog. GenerateData wraps the
 * helper's settings in one ReportParameter, prepares the tables with InitReportDb and flushes
 * pending document data. Each BaseReport from ReportDataFactory then writes into the file,
 * followed by the equation report and a fresh report_project row. Depending on the catalog's
 * element type, that row is then patched with header fields and the W10 fee writes run, or the
 * public BL name is stored. Workspace and FocusedCatalog must be set first; private helpers
 * resolve names, XXJ dates and codes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.Core;
using RaldaZa.Framework.Core;

using RaldaZa.QD2013.Documents.Resources;

using RaldaZa.QD2013.Document;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.Globle;
using RaldaZa.QD2013.Report.GenerateData;
using RaldaZa.QD2013.Report.Xpf;
using RaldaZa.QD2013.Services.Globle;
using RaldaZa.QD2013.Services.Management;
using RaldaZa.QD2013.Services;
using DevExpress.XtraEditors;

namespace RaldaZa.QD2013.Report.GenerateData
{
    public partial class GenerateDataHelper
    {
        #region Private Field

        /// <summary>
        /// Must be set before PrintSetup, AuditOption or GenerateData is used, because all of them
        /// reach the project through it.
        /// </summary>
        private IDocumentWorkspace _workspace = null;
        /// <summary>
        /// Consulted only in the last branch of GenerateData, where it decides whether the public
        /// BL name is written.
        /// </summary>
        private bool _IsGenerateData = true;
        private PrintSetup _printSetup = null;
        private AuditOption _AuditOption = null;
        /// <summary>
        /// Catalog whose report is generated. Its ElementType picks the branch in GenerateData, and
        /// its Id is the value matched in the XXJ date lookups.
        /// </summary>
        private GcCatalog _focusedCatalog = null;
        #endregion
        #region Public Property

        public IDocumentWorkspace Workspace
        {
            set { _workspace = value; }
            get { return _workspace; }
        }

        public bool IsGenerateData
        {
            set { _IsGenerateData = value; }
            get { return _IsGenerateData; }
        }
        public GcCatalog FocusedCatalog
        {
            set { _focusedCatalog = value; }
            get
            {
                return _focusedCatalog;
            }
        }
        public PrintSetup PrintSetup
        {
            set
            {
                _printSetup = value;
            }
            get
            {
                // Created lazily from the workspace's project on first read and then kept, so it
                // is not refreshed for another project unless null is assigned.
                if (_printSetup == null)
                {
                    _printSetup = PrintSetup.GetDefaultPrintSetup(this.Workspace.DocumentManager.Project);
                }
                return _printSetup;
            }
        }

        public AuditOption AuditOption
        {
            set
            {
                _AuditOption = value;
            }
            get
            {
                if (_AuditOption == null)
                {
                    // Uses the same lazy default as PrintSetup, taken from
                    // AuditOption.GetDefaultAuditOption.
                    _AuditOption = AuditOption.GetDefaultAuditOption(this.Workspace.DocumentManager.Project);
                }
                return _AuditOption;
            }
        }
        #endregion
        #region Public Method

        /// <summary>
        /// adb is the path of the SQLite file to fill. Errors in the final phase are shown in
        /// message boxes and swallowed. Exceptions from the earlier steps (table setup, reports,
        /// equation report, project row) reach the caller after the file writer is disposed.
        /// </summary>
        public void GenerateData(string adb, string currentReportStyles)
        {
            string str = "";
            str = adb;
            ReportParameter reportParameter = new ReportParameter();
            reportParameter.FocusedNode = this.FocusedCatalog;
            reportParameter.PrintSetup = this.PrintSetup;
            reportParameter.AuditOption = this.AuditOption;
            reportParameter.CurrentReportStyles = currentReportStyles;
            // The document manager's writer must be a BatchAdodbWrite, or this cast throws. The
            // W10 fee writes below go to that writer rather than to tempWrite.
            reportParameter.dbWrite = (BatchAdodbWrite)this.Workspace.DocumentManager.Write;
            using (BatchAdodbWrite tempWrite = new BatchAdodbWrite(str))
            {
                // Tables are created before any report writes, and the four tables that
                // InitReportDb rebuilds lose their previous rows here.
                new InitReportDb(tempWrite).Execute();
                // Runs before Project is read and before any report writes, so the reports see
                // flushed document data.
                this.Workspace.DocumentManager.FlushDataForReport(reportParameter.FocusedNode);
                reportParameter.Project = (Model.Document)reportParameter.FocusedNode.Document;
                reportParameter.Workspace = this.Workspace;
                ElementType dataPrintType = ElementType.GetDataPrintType(reportParameter.FocusedNode.Document, reportParameter.FocusedNode);
                // All reports share the same reportParameter instance and write through tempWrite
                // in the order the factory returns them.
                foreach (BaseReport report in ReportDataFactory.Create(dataPrintType, currentReportStyles))
                {
                    ReportUtils.SetDescription("正在生成数据文件...");
                    report.Parameter = reportParameter;
                    report.Write(tempWrite);
                }
                // GCFL takes the content of the first DjgcContents entry whose tbname is
                // equationOfGCFL; without such an entry it keeps its default.
                report_EquationOfGcfl equationReport = new report_EquationOfGcfl();
                equationReport.Parameter = reportParameter;
                foreach (DJGCContent item in this._workspace.DocumentManager.Project.DjgcContents)
                {
                    if (item.tbname == "equationOfGCFL")
                    {
                        equationReport.GCFL = item.content;
                        break;
                    }
                }
                equationReport.Write(tempWrite);
                // SQLite table names are case-insensitive, so report_Project is the same table as
                // the report_project written below. Both deletes run in Plush, together with
                // anything else queued, before the new project row is inserted.
                tempWrite.ClearTable("report_Project");
                tempWrite.ClearTable("report_jsb");
                tempWrite.Plush();

                Model.Document project = this.Workspace.DocumentManager.Project;
                string adbpath = tempWrite.DbFile;
                string tbName2 = "report_project";
                // A second writer on the same file inserts the project row with bound parameters,
                // and its connection is released at the end of this block.
                using (BatchAdodbWrite write = new BatchAdodbWrite(adbpath))
                {
                    write.SetTableName(tbName2);
                    write.AddValue("project_bh", project.DocumentNumber);
                    write.AddValue("project_geshi", 0);
                    write.AddValue("name", project.DocumentHeader.Name);
                    write.AddValue("project_type", project.ProjectType);
                    write.AddValue("prov_code", this.FocusedCatalog.GetTopCatalogReportProvCode());
                    write.AddValue("zdrq", DateTime.Now);
                    write.ExecNonQuery();
                }
                // For Xmzzyhzb, this list collects entries from every catalog returned by
                // GetCatalogWithContentNode that has a W48. Each entry pairs a cell's index with
                // its non-empty sgcontent, and the list is serialized into report_project_content
                // at the end.
                List<ShareGcContent> list = new List<ShareGcContent>();
                GcCatalog focusedCatalog = this.FocusedCatalog;
                if (this.FocusedCatalog.ElementType == ElementType.Xmzzyhzb)
                {
                    GcCatalogCollection catalogWithContentNode = this.Workspace.DomHandler.GetCatalogWithContentNode(this.FocusedCatalog.Document);

                    foreach (GcCatalog catalog in catalogWithContentNode)
                    {
                        var w48 = catalog.W48;
                        if (w48 == null)
                        {
                            continue;
                        }
                        for (int i = 0; i < w48.CellCount; i++)
                        {
                            string sgcontent = w48.GetSgcontent(i);
                            if (!string.IsNullOrEmpty(sgcontent))
                            {
                                ushort index = w48.GetCellData(i);
                                list.Add(new ShareGcContent(index, sgcontent));
                            }
                        }
                    }
                    focusedCatalog = (GcCatalog)this.FocusedCatalog.Document.AllCatalogs.FindFirstCatalog();
                }
                // The wait dialog is created outside the try block; the finally block hides and
                // closes it whichever branch runs.
                DevExpress.Utils.WaitDialogForm waitDialogForm = new DevExpress.Utils.WaitDialogForm("正在生成数据文件...");
                waitDialogForm.Show();
                try
                {
                    if (project != null)
                    {
                        // First branch: the Gcxns element types, taken only when DxgcOrDwgc is 1
                        // or 2.
                        if ((this.FocusedCatalog.ElementType == ElementType.ShdxGcxns || this.FocusedCatalog.ElementType == ElementType.HbdxGcxns || this.FocusedCatalog.ElementType == ElementType.GcxnsAndGlfcb) && (project.DocumentHeader.DxgcOrDwgc == 1 || project.DocumentHeader.DxgcOrDwgc == 2))
                        {
                            this.GetDxgcOrDwgcName(this.FocusedCatalog);
                            string sql = this.SetXXJDate(this.FocusedCatalog);
                            // Each text value goes through SaveSqlText before being concatenated
                            // into the UPDATE, while gclx is appended as a bare number. The row
                            // updated is the one with project_index 1.
                            string sql2 = "update report_project set dxgc_name=" + this.Workspace.ItemAccess.AdoConn.SaveSqlText(this.FocusedCatalog.Bh + "  " + this.FocusedCatalog.Name);
                            sql2 = sql2 + ",gclx=" + project.DocumentHeader.DxgcOrDwgc + ",gczt=" + this.Workspace.ItemAccess.AdoConn.SaveSqlText(this.FocusedCatalog.DocumentHeader.Zt) + ",xmdz=" + this.Workspace.ItemAccess.AdoConn.SaveSqlText(this.FocusedCatalog.DocumentHeader.Xmdz) + ",jglx=" + this.Workspace.ItemAccess.AdoConn.SaveSqlText(this.FocusedCatalog.DocumentHeader.Jglx) + ",gmdx=" + this.Workspace.ItemAccess.AdoConn.SaveSqlText(this.FocusedCatalog.DocumentHeader.Gmdx) + ",fs=" + this.Workspace.ItemAccess.AdoConn.SaveSqlText(this.FocusedCatalog.DocumentHeader.Fs) + ",rzss=" + this.Workspace.ItemAccess.AdoConn.SaveSqlText(this.FocusedCatalog.DocumentHeader.Rzss) + ",dlpb=" + this.Workspace.ItemAccess.AdoConn.SaveSqlText(this.FocusedCatalog.DocumentHeader.Dlpb) + ",dldj=" + this.Workspace.ItemAccess.AdoConn.SaveSqlText(this.FocusedCatalog.DocumentHeader.DlDj) + ",QDZs=" + this.Workspace.ItemAccess.AdoConn.SaveSqlText(this.FocusedCatalog.DocumentHeader.QDZs) + ",SGXKZ=" + this.Workspace.ItemAccess.AdoConn.SaveSqlText(this.FocusedCatalog.DocumentHeader.SGXKZ) + ",xbpmgkzs=" + this.Workspace.ItemAccess.AdoConn.SaveSqlText(this.FocusedCatalog.DocumentHeader.Xbpmgkzs) + " where project_index=1";
                            tempWrite.DoPost(sql2);
                            // The three W10 calls write fee data for the focused node into
                            // reportParameter.dbWrite, with the codes 1, 3 and 2 in that order.
                            // FocusedNode.Parent must be non-null.
                            reportParameter.FocusedNode.Parent.W10.WriteGlfAsZxfy(reportParameter.dbWrite, reportParameter.FocusedNode, 1, reportParameter.AuditOption, reportParameter.FocusedNode.Document);
                            reportParameter.FocusedNode.Parent.W10.WriteGlf_DLYS(reportParameter.dbWrite, reportParameter.FocusedNode, 3, reportParameter.AuditOption, reportParameter.FocusedNode.Document);
                            reportParameter.FocusedNode.Parent.W10.WriteGlf_TXS(reportParameter.dbWrite, reportParameter.FocusedNode, 2, reportParameter.AuditOption, reportParameter.FocusedNode.Document);
                        }
                        else if (this.FocusedCatalog.ElementType == ElementType.HbxmPdgcgzl || this.FocusedCatalog.ElementType == ElementType.HbxmDwgcgzl || this.FocusedCatalog.ElementType == ElementType.HbxmGcxnsAndGlfcb || this.FocusedCatalog.ElementType == ElementType.HbxmQita || this.FocusedCatalog.ElementType == ElementType.HbxmBlfy || this.FocusedCatalog.ElementType == ElementType.HbxmZjhzb || this.FocusedCatalog.ElementType == ElementType.HbxmGcdzltz)
                        {
                            // Second branch: the Hbxm element types, with no DxgcOrDwgc condition.
                            // The UPDATE and the W10 calls are the same as in the first branch.
                            string sql = this.SetXXJDate(this.FocusedCatalog, AnalzeElementType.HBXMGC);
                            string sql2 = "update report_project set dxgc_name=" + this.Workspace.ItemAccess.AdoConn.SaveSqlText(this.FocusedCatalog.Bh + "  " + this.FocusedCatalog.Name);
                            sql2 = sql2 + ",gclx=" + project.DocumentHeader.DxgcOrDwgc + ",gczt=" + this.Workspace.ItemAccess.AdoConn.SaveSqlText(this.FocusedCatalog.DocumentHeader.Zt) + ",xmdz=" + this.Workspace.ItemAccess.AdoConn.SaveSqlText(this.FocusedCatalog.DocumentHeader.Xmdz) + ",jglx=" + this.Workspace.ItemAccess.AdoConn.SaveSqlText(this.FocusedCatalog.DocumentHeader.Jglx) + ",gmdx=" + this.Workspace.ItemAccess.AdoConn.SaveSqlText(this.FocusedCatalog.DocumentHeader.Gmdx) + ",fs=" + this.Workspace.ItemAccess.AdoConn.SaveSqlText(this.FocusedCatalog.DocumentHeader.Fs) + ",rzss=" + this.Workspace.ItemAccess.AdoConn.SaveSqlText(this.FocusedCatalog.DocumentHeader.Rzss) + ",dlpb=" + this.Workspace.ItemAccess.AdoConn.SaveSqlText(this.FocusedCatalog.DocumentHeader.Dlpb) + ",dldj=" + this.Workspace.ItemAccess.AdoConn.SaveSqlText(this.FocusedCatalog.DocumentHeader.DlDj) + ",QDZs=" + this.Workspace.ItemAccess.AdoConn.SaveSqlText(this.FocusedCatalog.DocumentHeader.QDZs) + ",SGXKZ=" + this.Workspace.ItemAccess.AdoConn.SaveSqlText(this.FocusedCatalog.DocumentHeader.SGXKZ) + ",xbpmgkzs=" + this.Workspace.ItemAccess.AdoConn.SaveSqlText(this.FocusedCatalog.DocumentHeader.Xbpmgkzs) + " where project_index=1";
                            tempWrite.DoPost(sql2);
                            reportParameter.FocusedNode.Parent.W10.WriteGlfAsZxfy(reportParameter.dbWrite, reportParameter.FocusedNode, 1, reportParameter.AuditOption, reportParameter.FocusedNode.Document);
                            reportParameter.FocusedNode.Parent.W10.WriteGlf_DLYS(reportParameter.dbWrite, reportParameter.FocusedNode, 3, reportParameter.AuditOption, reportParameter.FocusedNode.Document);
                            reportParameter.FocusedNode.Parent.W10.WriteGlf_TXS(reportParameter.dbWrite, reportParameter.FocusedNode, 2, reportParameter.AuditOption, reportParameter.FocusedNode.Document);
                        }
                        else if (this.FocusedCatalog.ElementType == ElementType.Xmzzyhzb)
                        {
                            string sql3 = this.SetXXJDate(this.FocusedCatalog);
                            // Third branch, Xmzzyhzb: dxgc_name is cleared, gclx is set to 10, and
                            // the remaining columns are filled from the focused catalog's W48.
                            string sql4 = "update report_project set  dxgc_name= '' , gclx=10 , xbpmgkzs=" + this.Workspace.ItemAccess.AdoConn.SaveSqlText(this.FocusedCatalog.DocumentHeader.Xbpmgkzs);
                            sql4 += ", bgcn=" + this.Workspace.ItemAccess.AdoConn.SaveSqlText(Convert.ToString(this.FocusedCatalog.W48.工程造价Bgcn));
                            sql4 += ", lx=" + this.Workspace.ItemAccess.AdoConn.SaveSqlText(Convert.ToString(this.FocusedCatalog.W48.项目造价Libie));
                            sql4 += ", gbf=";
                            // gbf is the only value appended unquoted, as the Int32 produced by
                            // Convert.ToInt32.
                            sql4 += Convert.ToInt32(this.FocusedCatalog.W48.工程造价SpareBudget);
                            sql4 += ", jzmj=" + this.Workspace.ItemAccess.AdoConn.SaveSqlText(Convert.ToString(this.FocusedCatalog.W48.建筑面积));
                            sql4 += ", jlr=" + this.Workspace.ItemAccess.AdoConn.SaveSqlText(Convert.ToString(this.FocusedCatalog.W48.建设单位或委托单位));
                            sql4 += ", shr=" + this.Workspace.ItemAccess.AdoConn.SaveSqlText(Convert.ToString(this.FocusedCatalog.W48.审查单位));
                            sql4 += ", bkr=" + this.Workspace.ItemAccess.AdoConn.SaveSqlText(Convert.ToString(this.FocusedCatalog.W48.复审单位));
                            // An unset date (DateTime.MinValue) is stored as an empty string;
                            // other dates are formatted by Convert.ToString under the current
                            // culture.
                            sql4 += ", syrq=" + this.Workspace.ItemAccess.AdoConn.SaveSqlText((this.FocusedCatalog.W48.复审日期 != DateTime.MinValue) ? Convert.ToString(this.FocusedCatalog.W48.复审日期) : "");
                            sql4 += ", jzbh=" + this.Workspace.ItemAccess.AdoConn.SaveSqlText(Convert.ToString(this.FocusedCatalog.W48.装饰批文));
                            sql4 += ", zsbh=" + this.Workspace.ItemAccess.AdoConn.SaveSqlText(Convert.ToString(this.FocusedCatalog.W48.概算批地号));
                            sql4 += ", jlpqs=" + this.Workspace.ItemAccess.AdoConn.SaveSqlText(Convert.ToString(this.FocusedCatalog.W48.工程勘察设计));
                            sql4 += ", wlgfs=" + this.Workspace.ItemAccess.AdoConn.SaveSqlText(Convert.ToString(this.FocusedCatalog.W48.施工组织设计));
                            sql4 += " where project_index=1";
                            tempWrite.DoPost(sql4);
                            // Failures in these W10 writes are shown and swallowed, so the content
                            // update below still runs.
                            using (DevExpress.Utils.WaitDialogForm waitDialogForm2 = new DevExpress.Utils.WaitDialogForm("正在生成汇总数据文件..."))
                            {
                                try
                                {
                                    reportParameter.FocusedNode.Parent.W10.WriteGlfAsZxfy(reportParameter.dbWrite, reportParameter.FocusedNode, 1, reportParameter.AuditOption, reportParameter.FocusedNode.Document);
                                    reportParameter.FocusedNode.Parent.W10.WriteGlf_DLYS(reportParameter.dbWrite, reportParameter.FocusedNode, 3, reportParameter.AuditOption, reportParameter.FocusedNode.Document);
                                    reportParameter.FocusedNode.Parent.W10.WriteGlf_TXS(reportParameter.dbWrite, reportParameter.FocusedNode, 2, reportParameter.AuditOption, reportParameter.FocusedNode.Document);
                                }
                                catch (Exception ex)
                                {
                                    XtraMessageBox.Show(ex.Message);
                                }
                                finally
                                {
                                    waitDialogForm2.Close();
                                }
                            }
                        }
                        else if (this.IsGenerateData && this.Workspace.DocumentManager.Project != null)
                        {
                            // Last branch, taken only when no element type above matched and
                            // IsGenerateData is true. The name from GetPublicBL is stored through
                            // UpdatePublicBL in the file at adbpath.
                            string publicBL = this.GetPublicBL(this.Workspace.DocumentManager.Project, focusedCatalog);
                            this.UpdatePublicBL(adbpath, publicBL);
                        }
                    }
                    // Read back after the updates, so the content row can be keyed by the project
                    // row's Project_index.
                    DataTable table = tempWrite.GetTable("report_project");
                    if (FocusedCatalog.ElementType == ElementType.Xmzzyhzb)
                    {
                        string sqlcontent = "insert into report_project_content values(@sgcontent)";
                        // For example, if report_project holds a row with Project_index 1, the
                        // statement becomes an update of RPContent_Index 1. If the table is empty,
                        // row 1 is deleted and a new content row is inserted.
                        if (table.Rows.Count > 0)
                        {
                            sqlcontent = "update report_project_content set sgcontent=@sgcontent where RPContent_Index=" + table.Rows[0]["Project_index"];
                        }
                        else
                        {
                            tempWrite.DoPost("delete from report_project_content where RPContent_Index=1");
                        }

                        // The ShareGcContent list is serialized by ReportContent and bound as the
                        // binary @sgcontent parameter.
                        tempWrite.DoPost(sqlcontent, CommandType.Text,"sgcontent",DbType.Binary,new ReportContent(list).ToByteArray());
                    }
                }
                catch (Exception ex)
                {
                    // Errors in this phase are shown in a message box and not rethrown.
                    XtraMessageBox.Show(ex.Message);
                }
                finally
                {
                    if (waitDialogForm != null)
                    {
                        // The workspace's wait dialog is switched off before this form is hidden
                        // and closed.
                        this.Workspace.ShowWaitDialog(waitDialogForm, false);
                        waitDialogForm.Hide();
                        waitDialogForm.Close();
                        waitDialogForm=null;
                    }
                }
            }
        }

        public void ClearData(string adb)
        {
            // The writer is open on adb only for the duration of the InitTables call.
            using (BatchAdodbWrite write = new BatchAdodbWrite(adb))
            {
                write.InitTables();
            }
        }

        /// <summary>
        /// Creates or rebuilds the report tables in adb without generating any data; the writer is
        /// disposed afterwards.
        /// </summary>
        public void InitDb(string adb)
        {
            using (BatchAdodbWrite write = new BatchAdodbWrite(adb))
            {
                new InitReportDb(write).Execute();
            }
        }

        public void UnInit()
        {
            // Drops the static wait dialog reference without closing it, so later progress
            // messages are ignored.
            ReportUtils.WaitDialog = null;
        }
        /// <summary>
        /// Builds a module GUID from the project type and catalog codes, then returns the name that
        /// SDK.GetGczlName gives for it. The production and function codes come from
        /// this.FocusedCatalog; every other code comes from activeCatalog's top catalog and
        /// WdxllbDocumentHeader. Three positions are passed as empty strings. FocusedCatalog must
        /// be set even when a different catalog is passed.
        /// </summary>
        public string GetPublicBL(Model.Document project, GcCatalog activeCatalog)
        {
            string GetProdCode = this.FocusedCatalog.GetTopCatalogCatalogGczt();
            string GetBldgFunctCode = this.FocusedCatalog.GetTopCatalogCatalogJglx();
            
            string moduleGuid=SDK.GenerateModuleGuid(project.ProjectType, GetProdCode, GetBldgFunctCode, 
                string.Empty, string.Empty, string.Empty, activeCatalog.GetTopCatalogFs(),
                 activeCatalog.GetTopCatalogRzss(), activeCatalog.WdxllbDocumentHeader.DlpbCode, 
                 activeCatalog.WdxllbDocumentHeader.DLPBName, activeCatalog.GetTopCatalogDldj(), 
                 activeCatalog.GetTopCatalogDldjName(), activeCatalog.GetTopCatalogQdzs(), 
                 activeCatalog.GetTopCatalogQdzsName());
           string bl = SDK.GetGczlName(moduleGuid);

            return bl;
        }
        #endregion
        #region Private Method

        /// <summary>
        /// Maps known display labels to four-digit codes and returns any other value unchanged,
        /// including null or empty. A label that starts with a code and a full-width space returns
        /// that code, so the 0400 label gives "0400". The other groups number their labels from
        /// 0001, so the same code belongs to labels of different groups, and the caller has to know
        /// which group a value came from.
        /// </summary>
        private string FilterValue(string value)
        {
            if (!string.IsNullOrEmpty(value))
            {
                switch (value)
                {
                    case "0000　土建工程":
                        value = "0000";
                        break;
                    case "0111　砖石结构砌体工程":
                        value = "0111";
                        break;
                    case "0116　现浇、预制混凝土及钢筋混凝土工程":
                        value = "0116";
                        break;
                    case "0400　金属结构工程":
                        value = "0400";
                        break;
                    case "0751　钢筋混凝土桥梁":
                        value = "0751";
                        break;
                    case "钢筋混凝土板筋结构":
                        value = "0001";
                        break;
                    case "钢筋混凝土梁、柱结构":
                        value = "0002";
                        break;
                    case "钢筋混凝土框架剪力墙结构":
                        value = "0003";
                        break;
                    case "钢筋混凝土剪力墙结构":
                        value = "0004";
                        break;
                    case "钢筋混凝土框架结构":
                        value = "0005";
                        break;
                    case "钢框架结构":
                        value = "0006";
                        break;
                    case "钢框架支撑结构":
                        value = "0007";
                        break;
                    case "钢支撑结构":
                        value = "0008";
                        break;
                    case "轻钢网架结构":
                        value = "0009";
                        break;
                    case "轻钢桁架结构":
                        value = "0010";
                        break;
                    case "墙承重外砖内柱一般工业建筑":
                        value = "0001";
                        break;
                    case "墙承重内柱外墙混合一般工业建筑":
                        value = "0002";
                        break;
                    case "墙梁承重内柱外墙混合一般工业建筑":
                        value = "0003";
                        break;
                    case "全框架一般工业建筑":
                        value = "0004";
                        break;
                    case "纯墙承重一般工业建筑":
                        value = "0005";
                        break;
                    case "墙梁承重一般工业建筑":
                        value = "0006";
                        break;
                    case "排架承重一般工业建筑":
                        value = "0007";
                        break;
                    case "地上non单层一般工业建筑":
                        value = "0008";
                        break;
                    case "地上non钢结构厂房":
                        value = "0009";
                        break;
                    case "跨度m以内24":
                        value = "0001";
                        break;
                    case "跨度m以内30":
                        value = "0002";
                        break;
                    case "跨度实腹钢梁m以内36":
                        value = "0003";
                        break;
                    case "跨度钢桁架实腹钢梁m以内42":
                        value = "0004";
                        break;
                    case "跨度钢桁架m以内63":
                        value = "0005";
                        break;
                    case "跨度钢桁架m以内72":
                        value = "0006";
                        break;
                    case "跨度钢桁架m以内90":
                        value = "0007";
                        break;
                    case "6米多层":
                        value = "0001";
                        break;
                    case "20米多层":
                        value = "0002";
                        break;
                    case "40米多层":
                        value = "0003";
                        break;
                    case "无规定多层":
                        value = "0004";
                        break;
                    case "100米多层":
                        value = "0005";
                        break;
                    case "跨度24米以内单层":
                        value = "0001";
                        break;
                    case "跨度30米以内单层":
                        value = "0002";
                        break;
                    case "跨度36米以内单层":
                        value = "0003";
                        break;
                    case "跨度平网架轻钢屋架40米以内单层":
                        value = "0004";
                        break;
                    case "跨度42米以内单层":
                        value = "0005";
                        break;
                    case "跨度平网架轻钢屋架63米以内单层":
                        value = "0006";
                        break;
                    case "跨度平网架轻钢屋架72米以内单层":
                        value = "0007";
                        break;
                    case "跨度平网架轻钢屋架90米以内单层":
                        value = "0008";
                        break;
                    case "跨度平网架轻钢屋架90米以外单层":
                        value = "0009";
                        break;
                    case "球面网架单层":
                        value = "0010";
                        break;
                    case "无中柱":
                        value = "0001";
                        break;
                    case "单排架":
                        value = "0002";
                        break;
                    case "两排架":
                        value = "0003";
                        break;
                    case "三排架":
                        value = "0004";
                        break;
                    case "四排架":
                        value = "0005";
                        break;
                    case "省略档次":
                        value = "0001";
                        break;
                    case "一般土建、安装不需单独计算污染处理费用":
                        value = "0002";
                        break;
                    case "土建及安装均需单独计算污染处理费用":
                        value = "0003";
                        break;
                    case "拆除工程含拆除不需单独计算污染处理费用":
                        value = "0004";
                        break;
                    case "土建工程需单独计算污染处理费用":
                        value = "0005";
                        break;
                    case "安装工程需单独计算污染处理费用":
                        value = "0006";
                        break;
                    case "拆除含拆除工程需单独计算污染处理费用":
                        value = "0007";
                        break;
                    case "装饰工程需单独计算污染处理费用":
                        value = "0008";
                        break;
                    case "单通道":
                        value = "0001";
                        break;
                    case "双通道":
                        value = "0002";
                        break;

                }
            }
            return value;
        }

        /// <summary>
        /// Returns a labour category name for a code or a name. 001, 003 and 004, and their names,
        /// map to fixed names. 002 or the generic name takes the project header's
        /// Rgfysdutechiantype when a project is open and that value is non-empty. Anything else,
        /// including null, yields the generic default; for example, "002" with an empty header
        /// value gives that default.
        /// </summary>
        private string GetBZLB(string bzlb)
        {
            string text = "技术工";

            if (bzlb == "001" || bzlb == "省统一技术工")
            {
                text = "省统一技术工";
            }

            if (bzlb == "003" || bzlb == "二类地区技术工")
            {
                text = "二类地区技术工";
            }

            if (bzlb == "004" || bzlb == "三类地区技术工")
            {
                text = "三类地区技术工";
            }

            if ((bzlb == "002" || bzlb == "技术工") && this.Workspace.DocumentManager.Project != null)
            {
                text = this.Workspace.DocumentManager.Project.DocumentHeader.Rgfysdutechiantype;

                if (string.IsNullOrEmpty(text))
                {
                    text = "技术工";
                }

            }

            return text;
        }

        /// <summary>
        /// Searches upward from catalog for a node whose W10.CBFlag converts to true, and returns
        /// that node's gcmc value from CBQuery. Stepping onto a node with no parent returns an
        /// empty string without testing that node. Otherwise each call climbs one level and
        /// recurses on the parent, and a call gives up with an empty string once its counter
        /// reaches 3.
        /// </summary>
        private string GetDxgcOrDwgcName(GcCatalog catalog)
        {
            string text = "";
            int num = 1;
            while (text == "")
            {
                if (Convert.ToBoolean(catalog.W10.CBFlag))
                {
                    return catalog.W10.CBQuery("gcmc");
                }

                else
                {
                    catalog = (GcCatalog)catalog.Parent;
                    num++;
                    if (catalog.Parent == null)
                    {
                        return "";
                    }
                    text = this.GetDxgcOrDwgcName(catalog);
                }

                if (num == 3)
                {
                    return "";
                }
            }
            return text;
        }

        /// <summary>
        /// Finds the XXJ index recorded for the focused catalog and returns the start date of the
        /// matching XxjFileItem, formatted by SDK.DateToStr. The type selects the recursion: HBXMGC
        /// walks comparison-header items, WDGC walks Dwgcgzl items, and any other value walks
        /// Gcxnsandglfcb items. Items are matched on sno against _focusedCatalog.Id, not
        /// activeCatalog. An index of 0, an empty file list or no matching file item gives an empty
        /// string.
        /// </summary>
        private string SetXXJDate(GcCatalog activeCatalog, AnalzeElementType AnalzeType)
        {
            string result = "";
            if (AnalzeType == AnalzeElementType.HBXMGC)
            {
                long xxj_index = 0L;
                new SDK().GetComparisonHeaderItemByUnitEngineeringRecursion(activeCatalog, delegate (Hbxmgczjhzb item)
                {
                    bool matched;
                    // Records the xxj_index of an item whose sno equals the focused catalog's Id
                    // and returns true for that item.
                    if (item.sno == this._focusedCatalog.Id)
                    {
                        xxj_index = item.xxj_index;
                        matched = true;
                    }
                    else
                    {
                        matched = false;
                    }
                    return matched;
                });
                // The file lookup runs inside an ItemAccess transaction, committed on success and
                // rolled back on any exception, which is swallowed.
                this.Workspace.ItemAccess.BeginTrans();
                try
                {
                    if (activeCatalog.Document.CatalogsAsXXJFile.Items.Count != 0 && xxj_index > 0L)
                    {
                        XxjFileItem xxjFileItem = activeCatalog.Document.CatalogsAsXXJFile.Items.FirstOrDefault((XxjFileItem item) => item.XxjIndex == xxj_index);
                        if (xxjFileItem != null)
                        {
                            result = SDK.DateToStr(xxjFileItem.XxjStartDate);
                        }
                    }
                    this.Workspace.ItemAccess.CommitTrans();
                }
                catch (Exception)
                {
                    this.Workspace.ItemAccess.RollBackTrans();
                }
                return result;
            }
            if (AnalzeType == AnalzeElementType.WDGC)
            {
                long xxj_index = 0L;
                new SDK().GetQssmdxRecursion(activeCatalog, delegate (Dwgcgzl item)
                {
                    bool matched;
                    if (item.sno == this._focusedCatalog.Id)
                    {
                        xxj_index = item.xxj_index;
                        matched = true;
                    }
                    else
                    {
                        matched = false;
                    }
                    return matched;
                });
                this.Workspace.ItemAccess.BeginTrans();
                try
                {
                    if (activeCatalog.Document.CatalogsAsXXJFile.Items.Count != 0 && xxj_index > 0L)
                    {
                        XxjFileItem xxjFileItem = activeCatalog.Document.CatalogsAsXXJFile.Items.FirstOrDefault((XxjFileItem item) => item.XxjIndex == xxj_index);
                        if (xxjFileItem != null)
                        {
                            result = SDK.DateToStr(xxjFileItem.XxjStartDate);
                        }
                    }
                    this.Workspace.ItemAccess.CommitTrans();
                }
                catch (Exception)
                {
                    this.Workspace.ItemAccess.RollBackTrans();
                }
                return result;
            }
            // Default branch; unlike the two above, it also resets the result to an empty string
            // when an exception is caught.
            long gcxnsXxjIndex = 0L;
            new SDK().GetQssmdxRecursion(activeCatalog, delegate (Gcxnsandglfcb item)
            {
                bool matched;
                if (item.sno == this._focusedCatalog.Id)
                {
                    gcxnsXxjIndex = item.xxj_index;
                    matched = true;
                }
                else
                {
                    matched = false;
                }
                return matched;
            });
            this.Workspace.ItemAccess.BeginTrans();
            try
            {
                if (activeCatalog.Document.CatalogsAsXXJFile.Items.Count != 0 && gcxnsXxjIndex > 0L)
                {
                    XxjFileItem xxjFileItem = activeCatalog.Document.CatalogsAsXXJFile.Items.FirstOrDefault((XxjFileItem item) => item.XxjIndex == gcxnsXxjIndex);
                    if (xxjFileItem != null)
                    {
                        result = SDK.DateToStr(xxjFileItem.XxjStartDate);
                    }
                }
                else
                {
                    result = "";
                }
                this.Workspace.ItemAccess.CommitTrans();
            }
            catch (Exception)
            {
                this.Workspace.ItemAccess.RollBackTrans();
                result = "";
            }
            return result;
        }

        /// <summary>
        /// Single-argument variant: walks Dwgc items with GetGcxnsRecursion and, unlike the
        /// overload, searches the focused catalog's document for the file item. The matching, the
        /// transaction and the empty-result rules are the same.
        /// </summary>
        private string SetXXJDate(GcCatalog activeCatalog)
        {
            string result = "";
            long xxj_index = 0L;
            new SDK().GetGcxnsRecursion(activeCatalog, delegate (Dwgc dwgc)
            {
                bool result2;
                if (dwgc.sno == this._focusedCatalog.Id)
                {
                    xxj_index = dwgc.xxj_index;
                    result2 = true;
                }
                else
                {
                    result2 = false;
                }
                return result2;
            });
            this.Workspace.ItemAccess.BeginTrans();
            try
            {
                if (this._focusedCatalog.Document.CatalogsAsXXJFile.Items.Count != 0 && xxj_index > 0L)
                {
                    XxjFileItem xxjFileItem = this._focusedCatalog.Document.CatalogsAsXXJFile.Items.FirstOrDefault((XxjFileItem item) => item.XxjIndex == xxj_index);
                    if (xxjFileItem != null)
                    {
                        result = SDK.DateToStr(xxjFileItem.XxjStartDate);
                    }
                }
                this.Workspace.ItemAccess.CommitTrans();
            }
            catch (Exception)
            {
                this.Workspace.ItemAccess.RollBackTrans();
            }
            return result;
        }

        #endregion
        
    }
}

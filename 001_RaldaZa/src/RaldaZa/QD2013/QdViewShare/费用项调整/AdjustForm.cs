/*
 * Hosts up to four checking pages (bill items, quota, total-price measure fee, other fees), each a
 * user control docked in a tab, and drives them from one check file. JudgeKzjXml reads a .kzjxml
 * file through GetDoc into a separate Document and copies its collections onto the workspace
 * document. When the file's folder is not under 单元工程基础库, it also matches the fee specialty and
 * document type in a background task window. The DoChk* methods then run each ticked page's check
 * through WinformHub. OK applies each ticked page's selected adjustments, reruns the summary
 * check, marks the document modified and hides the form. One instance is kept in a static field,
 * and GetInstance discards any previous one before building another.
 */
using RaldaZa.QD2013.Base;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QdViewShare.费用项调整.AdjustUserControl;
using RaldaZa.QD2013.QdViewShare.费用项调整.Actions;
using RaldaZa.QD2013.QdViewShare.费用项调整.Base;
using RaldaZa.QD2013.QdViewShare.费用项调整.Controls;
using RaldaZa.QD2013.QdViewShare.费用项调整.DataModels.商务评审;
using RaldaZa.QD2013.QdViewShare.费用项调整.FX;
using RaldaZa.QD2013.QdViewShare.费用项调整.FX.Comparer;
using RaldaZa.QD2013.QdViewShare.费用项调整.Services.Comparers;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using QB.Core.Services;
using QB.Core.Services.Comparers;
using ObjectsComparer;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using System.Xml.Linq;
using CxXxjDbLibrary;
using RaldaZa.Framework;

namespace RaldaZa.QD2013.QdViewShare.费用项调整
{
    public class AdjustForm : BaseDocumentExpansionView
    {
        /// <summary>
        /// The single tracked form. GetInstance replaces it and CloseInstance closes, disposes and
        /// clears it.
        /// </summary>
        private static AdjustForm _AdjustForm;
        private AdjustQDUserControl adjustQDUserControl = null;
        private AdjustZJCSFUserControl adjustZJCSFUserControl = null;
        private AdjustQTFUserControl adjustQTFUserControl = null;
        private AdjustDEUserControl adjustDEUserControl = null;
        private readonly IDocumentWorkspace workspace;
        private IController activityController;
        private FilesHelper filesHelper;
        /// <summary>
        /// The quota tab is built in code by GetDEUserControl, not taken from the designer's 定额核对
        /// page. This field keeps it so SetDeChkPageVisible can insert it again at index 1 after it
        /// has been removed.
        /// </summary>
        private TabPage dePage;
        /// <summary>
        /// Document last read from a check file by GetDoc. A non-null value makes
        /// zbkzjCacheFileRead true.
        /// </summary>
        private Document _kzjdoc;
        private string _kzjXmlPath;
        private bool _isKzjFileADWQF;
        private bool _isKzjFileJDYZ;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pnlBase;
        private System.Windows.Forms.Panel pnlMenu;
        private System.Windows.Forms.Panel pnlViews1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolStripButtonKSFX;
        private System.Windows.Forms.ToolStripButton toolStripButtonKZJWJ;
        private System.Windows.Forms.Panel pnlViews;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.OpenFileDialog ofdKzjXml;
        private System.Windows.Forms.TabControl tabControlPages;
        private System.Windows.Forms.TabPage 清单核对;
        private System.Windows.Forms.TabPage 总价措施费;
        private System.Windows.Forms.TabPage 其他费;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ToolStripButton toolStripBtnCheckAll;
        private System.Windows.Forms.ToolStripButton toolStripBtnUncheckAll;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.Timer timerCalcProject;
        private System.Windows.Forms.TabPage 定额核对;
        private System.Windows.Forms.CheckBox chkQd;
        private System.Windows.Forms.CheckBox chkDe;
        private System.Windows.Forms.CheckBox chkZjcsf;
        private System.Windows.Forms.CheckBox chkQtf;
        private System.Windows.Forms.RadioButton rbtnMissMatch;
        private System.Windows.Forms.ToolStripButton toolStripBtnExceptAdjusted;
        private System.Windows.Forms.ToolStripButton toolStripBtnStatus;
        private System.Windows.Forms.Panel dataGridControl1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colHDRemark80;
        private System.Windows.Forms.CheckBox qbCheckBoxOriNotInspect;
        private System.Windows.Forms.CheckBox qbCheckBoxOriMastReset;
        private System.Windows.Forms.CheckBox qbCheckBoxTfDBU;
        private System.Windows.Forms.CheckBox qbCheckBoxDzzjg;
        private System.Windows.Forms.CheckBox qbCheckBoxAF;
        /// <summary>
        /// Whether the load of the check file reports its failures in message boxes.
        /// </summary>
        private bool ShowInf = true;

        /// <summary>
        /// Mirrors the 显示全部 button, whose checked state toolStripChkShowAll_Click flips only after
        /// the user confirms.
        /// </summary>
        private bool ShowAll
        {
            get
            {
                return this.toolStripBtnExceptAdjusted.Checked;
            }
        }

        private bool ChkQd
        {
            get
            {
                return chkQd.Checked;
            }
        }

        private bool ChkZjcsf
        {
            get
            {
                return chkZjcsf.Checked;
            }
        }

        private bool ChkQtf
        {
            get
            {
                return chkQtf.Checked;
            }
        }

        public bool ChkDe
        {
            get
            {
                return chkDe.Checked;
            }
        }

        /// <summary>
        /// InitializeComponent must run before the Get*UserControl calls, because they place
        /// controls into tabControlPages by index.
        /// </summary>
        private AdjustForm(IDocumentWorkspace workspace)
        {
            this.Text = RaldaZa.Framework.AppManager.AppInfo.Title;
            this.workspace = workspace;
            this.InitializeComponent();

            // The order matters. The designer leaves 清单核对, 总价措施费 and 其他费 at indexes 0, 1 and 2.
            // GetDEUserControl inserts the quota page at 1, which shifts the other two to 2 and 3,
            // and those are the indexes GetZJCSFUserControl and GetQTFUserControl then use.
            // Calling the quota control later would put the fee controls on the wrong tabs.
            this.GetQDUserControl(workspace);
            this.GetDEUserControl(workspace);
            this.GetZJCSFUserControl(workspace);
            this.GetQTFUserControl(workspace);

            // filesHelper is unhooked again in AdjustForm_FormClosing and in Dispose.
            filesHelper = new FilesHelper(workspace, this);
            SetDeChkPageVisible();
            // SetCheck runs MarkCheckGcParams, so the settings restored on OK are the ones
            // captured here at construction.
            SetCheck();
            this.ofdKzjXml.RestoreDirectory = true;
            // The first filter entry, for .kzjxml, is the default choice. It is also the only
            // extension JudgeKzjXml accepts.
            this.ofdKzjXml.Filter = "定额专业库更新清单核对文件(*.kzjxml)|*.kzjxml|(*.kxml)|*.kxml|所有文件(*.*)|*.*";
            this.Owner = workspace.App.MainForm;

            // Only the four section boxes are hosted in toolStrip2, so only they get the handler.
            // The settings boxes and rbtnMissMatch are not in any strip and are not hooked.
            foreach (ToolStripItem item in toolStrip2.Items)
            {
                var host = item as ToolStripControlHost;
                if (host != null && host.Control is CheckBox)
                {
                    CheckBox chk = (CheckBox)host.Control;
                    chk.CheckedChanged += AsControl_CheckedChanged;
                }
            }
        }

        /// <summary>
        /// Runs whenever a hosted section box changes, including the bulk changes made by the
        /// check-all and uncheck-all buttons. It stops early if LoadFromZmltUserTableIfNull returns
        /// false. Otherwise it calls SaveToZmltUserTable twice under the handler's name, the second
        /// time with the result of the first.
        /// </summary>
        private void AsControl_CheckedChanged(object sender, EventArgs e)
        {
            if (NpoiHelper.LoadFromZmltUserTableIfNull() == false)
            {
                return;
            }
            var nodes = NpoiHelper.SaveToZmltUserTable("AdjustForm.AsControl_CheckedChanged");
            if (NpoiHelper.SaveToZmltUserTable(nodes, "AdjustForm.AsControl_CheckedChanged") == false)
            {
                return;
            }
        }

        /// <summary>
        /// With chkDe ticked, dePage is inserted at index 1 unless it is already present, so it is
        /// never added twice. With chkDe unticked, the page is removed.
        /// </summary>
        private void SetDeChkPageVisible()
        {
            if (chkDe.Checked)
            {
                if (!this.tabControlPages.TabPages.Contains(dePage))
                {
                    this.tabControlPages.TabPages.Insert(1, dePage);
                }
            }
            else
            {
                this.tabControlPages.TabPages.Remove(dePage);
            }
        }

        /// <summary>
        /// doSetGcDzInfo is fixed at true. The four section boxes, and every toolStrip2 button
        /// whose Tag text contains 工程选项, therefore end up disabled. Separators are skipped.
        /// </summary>
        private void SetCheck()
        {
            bool doSetGcDzInfo = true;
            this.MarkCheckGcParams();
            this.chkQd.Enabled = !doSetGcDzInfo;
            this.chkDe.Enabled = !doSetGcDzInfo;
            this.chkZjcsf.Enabled = !doSetGcDzInfo;
            this.chkQtf.Enabled = !doSetGcDzInfo;
            foreach (ToolStripItem tsmi in toolStrip2.Items)
            {
                if (tsmi is ToolStripSeparator)
                {
                    continue;
                }
                else if (tsmi is ToolStripButton)
                {
                    ToolStripButton toolStripButton = (ToolStripButton)tsmi;
                    if (toolStripButton.Tag.AsString().Contains("工程选项"))
                    {
                        toolStripButton.Enabled = !doSetGcDzInfo;
                    }
                }
            }
        }

        /// <summary>
        /// Every call discards the current instance first. A call therefore builds fresh page
        /// controls and captures the settings again through the constructor.
        /// </summary>
        public static AdjustForm GetInstance(IDocumentWorkspace workspace)
        {
            AdjustForm.CloseInstance();
            _AdjustForm = new AdjustForm(workspace);
            return _AdjustForm;
        }
        /// <summary>
        /// After the tracked form is closed, any other AdjustForm still among the MDI children is
        /// closed and disposed as well. The index walks down from the last element, so the indexes
        /// still to visit stay valid if closing a form removes it from the sequence.
        /// </summary>
        public static void CloseInstance()
        {
            if (_AdjustForm != null)
            {
                _AdjustForm.Close();
                _AdjustForm.Dispose();
                _AdjustForm = null;
                for (int i = FormHelper.MdiChildren.Count() - 1; i >= 0; i--)
                {
                    Form form = FormHelper.MdiChildren.ElementAt(i);
                    if (form != null && form.GetType() == typeof(AdjustForm))
                    {
                        form.Close();
                        form.Dispose();
                    }
                }
            }
        }

        private void AdjustForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.filesHelper.UnHookAll();
        }

        /// <summary>
        /// The control is created lazily and created again once disposed. It is built on the form's
        /// own workspace field and placed on tab 0.
        /// </summary>
        public AdjustQDUserControl GetQDUserControl(IDocumentWorkspace workspace)
        {
            if (adjustQDUserControl == null || adjustQDUserControl.IsDisposed == true)
            {
                this.adjustQDUserControl = new AdjustQDUserControl(this.workspace);
                this.adjustQDUserControl.Dock = DockStyle.Fill;
                this.tabControlPages.TabPages[0].Controls.Add(this.adjustQDUserControl);
            }
            return this.adjustQDUserControl;
        }

        /// <summary>
        /// Recreating the quota control also builds a new dePage and inserts it at index 1, so the
        /// other page controls must be placed after this call.
        /// </summary>
        private AdjustDEUserControl GetDEUserControl(IDocumentWorkspace workspace)
        {
            if (adjustDEUserControl == null || adjustDEUserControl.IsDisposed == true)
            {
                this.adjustDEUserControl = new AdjustDEUserControl(this.workspace);
                this.adjustDEUserControl.Dock = DockStyle.Fill;
                this.dePage = new TabPage("定额核对");
                this.dePage.Controls.Add(this.adjustDEUserControl);
                this.tabControlPages.TabPages.Insert(1, dePage);
            }
            return this.adjustDEUserControl;
        }

        /// <summary>
        /// Tab index 2 is 总价措施费 only after the quota page has been inserted at 1.
        /// </summary>
        public AdjustZJCSFUserControl GetZJCSFUserControl(IDocumentWorkspace workspace)
        {
            if (adjustZJCSFUserControl == null || adjustZJCSFUserControl.IsDisposed == true)
            {
                this.adjustZJCSFUserControl = new AdjustZJCSFUserControl(this.workspace);
                this.adjustZJCSFUserControl.Dock = DockStyle.Fill;
                this.tabControlPages.TabPages[2].Controls.Add(this.adjustZJCSFUserControl);
            }
            return this.adjustZJCSFUserControl;
        }

        /// <summary>
        /// Tab index 3 is 其他费 only after the quota page has been inserted at 1.
        /// </summary>
        public AdjustQTFUserControl GetQTFUserControl(IDocumentWorkspace workspace)
        {
            if (adjustQTFUserControl == null || adjustQTFUserControl.IsDisposed == true)
            {
                this.adjustQTFUserControl = new AdjustQTFUserControl(this.workspace);
                this.adjustQTFUserControl.Dock = DockStyle.Fill;
                this.tabControlPages.TabPages[3].Controls.Add(this.adjustQTFUserControl);
            }
            return this.adjustQTFUserControl;
        }

        /// <summary>
        /// The workspace document. JudgeKzjXml copies the check file's collections onto it, and the
        /// pages report against it.
        /// </summary>
        public Document doc
        {
            get { return this.workspace.Document; }
        }

        public Document kzjdoc
        {
            get
            {
                return _kzjdoc;
            }
            set
            {
                _kzjdoc = value;
            }
        }

        public string KzjXmlPath
        {
            get
            {
                return _kzjXmlPath;
            }
            set
            {
                _kzjXmlPath = value;
            }
        }

        public bool zbkzjCacheFileRead { get { return _kzjdoc != null; } }

        /// <summary>
        /// Returns null when there is no current document, when the extension is not .kzjxml, when
        /// GetDoc cannot read the file, or, outside 单元工程基础库, when the loaded file has no Xms.
        /// Otherwise it returns the loaded document. The extension test is lower-cased, so
        /// "A.KZJXML" passes.
        /// </summary>
        public Document JudgeKzjXml(string KzjXmlPath, bool IsFromExportDz)
        {
            if (this.doc == null) return null;
            if (Path.GetExtension(KzjXmlPath).ToLower() == ".kzjxml")
            {
                // GetDoc also records the path, copies WorkDate onto the current document and,
                // when IsFromExportDz is set, checks that the file belongs to this project.
                var doc = GetDoc(KzjXmlPath, IsFromExportDz);
                if (doc == null)
                {
                    if (ShowInf) FormHelper.ShowErrorMsg("加载定额专业库更新清单核对文件失败！", "提示");
                    return null;
                }

                // RootFileDirPath is the folder of the file, as set in GetDoc. A file kept under a
                // folder path containing 单元工程基础库 takes the else branch, which only copies the
                // collections.
                var isJz = doc.RootFileDirPath.AsString().Contains("单元工程基础库");
                if (!isJz)
                {
                    // The collections are copied before the item check below. A file with no
                    // items still leaves the current document holding the loaded collections
                    // when null is returned.
                    this.doc.XmFiles = doc.XmFiles;
                    this.doc.Elements = doc.Elements;
                    this.doc.XmItems = doc.XmItems;
                    this.doc.MatDemands = doc.MatDemands;
                    this.doc.DefItems = doc.DefItems;
                    this.doc.KeyValueProps = doc.KeyValueProps;

                    if (doc.Xms.Count == 0)
                    {
                        if (ShowInf) FormHelper.ShowErrorMsg("加载定额专业库更新清单核对文件失败！", "提示");
                        return null;
                    }

                    doc.XmItems.SetParent();
                    // Collects the workspace documents whose work date falls on the same calendar
                    // day as the loaded file's. MatchDacategories uses them for matching.
                    var dws = this.workspace.Document.GetDocuments(p => p.WorkDate.AsDateTime().Value.Date == doc.WorkDate.AsDateTime().Value.Date);

                    var curDoc = this.doc;
                    var completeMsg = new StringBuilder();
                    // The caption passed to the task window depends on rbtnMissMatch. Messages
                    // appended inside the task are shown only after it ends.
                    this.doc.RunWithBackgroundTaskWindow((taskWindow) =>
                    {
                        // The fee specialty is looked up by the id stored under the 施工取费专业 key.
                        // The original-rate projection comes from the 施工取费原表 key of the same
                        // document.
                        var gczjObj = this.doc.KeyValueProps.FirstOrDefault(x => x.Key == "施工取费专业");
                        var op = curDoc.KeyValueProps.FirstOrDefault(x => x.Key == "施工取费原表").AsOriginalProjection();
                        var gczj = ProjectCostService.Instance.GetGcSgzjById(gczjObj.AsInt());
                        // Fallback when no specialty matches that id. With 不严格匹配 ticked, the
                        // specialty named 工程取费(民用建筑) is used. Otherwise the specialty is taken
                        // from the library directory built from the project's folder and the check
                        // file's unit folder. The notice is added only when
                        // UpdateCurrentExteriorRate reports a change.
                        if (gczj == null)
                        {
                            var gczjCcPhasePanelStateProviderManager = new GcsgzjCcPhasePanelStateProviderManager();
                            if (rbtnMissMatch.Checked == true)
                            {
                                var gcqfzj = ProjectCostService.Instance.GetGcSgzjByName("工程取费(民用建筑)");
                                if (gcqfzj != null)
                                {
                                    if (this.doc.UpdateCurrentExteriorRate(gcqfzj,
                                        op, gczjCcPhasePanelStateProviderManager))
                                    {
                                        completeMsg.Append("检测到该项目未设置取费专业，自动为其设置了该单位工程下最为匹配的").Append(Environment.NewLine);
                                        completeMsg.Append("取费专业(已保留各文件分项费率信息)。").Append(Environment.NewLine);
                                        completeMsg.Append("如果您已人工设置取费专业，可忽略本提示。").Append(Environment.NewLine);
                                    }
                                    gczj = gcqfzj;
                                }
                            }
                            else
                            {
                                var dir = ProjectCostService.Instance.GetDirectoryByPath(MiscHelper.CombinePath(
                                    LogicCore.SpecialDirs.GetCCgczjLibRootDirPath(),
                                    curDoc.RootFileDirPath.FileProjDirNamePath(),
                                    doc.RootFileDirPath.FileUnitDirNamePath()));
                                if (dir != null)
                                {
                                    var gczjOfDir = ProjectCostService.Instance.GetGcSgzjOfDirById(dir.Id);
                                    if (this.doc.UpdateCurrentExteriorRate(gczjOfDir,
                                        op, gczjCcPhasePanelStateProviderManager))
                                    {
                                        completeMsg.Append("检测到该项目未设置取费专业，自动为其设置了该单位工程下最为匹配的").Append(Environment.NewLine);
                                        completeMsg.Append("取费专业(已保留各文件分项费率信息)。").Append(Environment.NewLine);
                                        completeMsg.Append("如果您已人工设置取费专业，可忽略本提示。").Append(Environment.NewLine);
                                    }
                                    // gczj is fetched again by the directory specialty's DmName,
                                    // so later steps see the matching entry from the main
                                    // specialty list.
                                    gczj = ProjectCostService.Instance.GetGcSgzjByName(gczjOfDir.DmName);
                                }
                            }
                        }
                        // The file filter is applied from the first row of Tables[0], and only
                        // when a specialty was found and the table has rows.
                        var rowCollection = this.doc.Tables[0].Rows;
                        if (gczj != null && rowCollection != null && rowCollection.Count > 0)
                        {
                            curDoc.XmFileFilter(rowCollection[0].XmFile);
                        }
                        var vi = curDoc.GetVxmItemsArray();
                        // When categories are matched, the notice text depends on the mode. In
                        // strict mode, MatchStrict also runs in a second background window opened
                        // inside the first.
                        if (this.doc.MatchDacategories(vi, doc, gczj, dws, rbtnMissMatch.Checked))
                        {
                            if (rbtnMissMatch.Checked == true)
                            {
                                completeMsg.Append("检测到该项目标准文档类型和定额专业库更新清单核对文件标准文档类型不一致，");
                                completeMsg.Append(Environment.NewLine);
                                completeMsg.Append(
                                    "自动从该项目标准文档类型中匹配并设置了取费专业和（定额库设置->定额专业库-定额基础库）相关匹配项。");
                                completeMsg.Append(Environment.NewLine);
                            }
                            else
                            {
                                completeMsg.Append("检测到该项目不是严格匹配标准文档类型，自动匹配了相应的标准文档类型。");
                                this.doc.RunWithBackgroundTaskWindow((taskWindow2)=> {
                                    this.doc.MatchStrict();
                                });
                            }
                        }
                    }, rbtnMissMatch.Checked == true ? "正在寻找相匹配的标准文档类型，" : "正在查找单位工程相同标准工程量文件和取费专业库，", "请稍候...", 200);
                    if (completeMsg.Length > 0)
                    {
                        FormHelper.ShowInfoMsg(completeMsg.ToString(), "完成");
                    }

                    // XmFileFilters are re-parented only in strict mode. The item tree is
                    // re-parented in both modes.
                    if (rbtnMissMatch.Checked == false)
                    {
                        curDoc.XmFileFilters.SetParent();
                    }
                    this.doc.XmItems.SetParent();

                    // Scrolls the active tree view back to row 0 and resynchronises the page
                    // number after the document's collections have been replaced.
                    var tc = this.workspace.ActiveExpansionView.AsTreeListView();
                    tc.ShenScrollToRowIndex(0);
                    this.doc.SyncCurrentPageNo();
                }
                else
                {
                    // 全部内容都从定额专业库更新清单核对结果文档kzjxml上读取，包括工程项目信息
                    this.doc.XmFiles = doc.XmFiles;
                    this.doc.XmItems = doc.XmItems;
                    this.doc.Elements = doc.Elements;
                    this.doc.MatDemands = doc.MatDemands;
                    this.doc.DefItems = doc.DefItems;
                    this.doc.KeyValueProps = doc.KeyValueProps;
                }
                return doc;
            }
            return null;
        }
        /// <summary>
        /// Builds a Document whose Id is the file name without extension and whose RootFileDirPath
        /// is its folder, then fills it from the XML. Returns null when the file does not exist.
        /// </summary>
        private Document GetDoc(string KzjXmlPath, bool IsFromExportDz)
        {
            Document Doc = null;
            if (File.Exists(KzjXmlPath) == true)
            {
                var fileName = Path.GetFileNameWithoutExtension(KzjXmlPath);
                Doc = new Document
                {
                    Id = fileName,
                    RootFileDirPath = Path.GetDirectoryName(KzjXmlPath),
                };
                YlModel.SetModelId(Doc as Document);
                XmlHelper.ReadFromDocumentXmlFile(KzjXmlPath, null, Doc);
                this.kzjdoc = Doc;
                this.KzjXmlPath = KzjXmlPath;

                // Setting the dialog's FileName to the folder makes the next open start there, and
                // AdjustForm_Shown keeps it because the folder exists.
                this.ofdKzjXml.FileName = Path.GetDirectoryName(KzjXmlPath);
                // The current document takes the check file's WorkDate. JudgeKzjXml later selects
                // same-day documents from the workspace by this date.
                this.doc.WorkDate = Doc.WorkDate;
                NpoiHelper.SaveToZmltUserTable(KzjXmlPath, "DefaultExcelUserDataFilePath");

                #region
                // Both the Ids and the names, each passed through ReverseString and DecryptString,
                // must match and be non-empty before the document is tagged "fromKzjXml". For
                // example, an empty current Id never matches, even against an empty file Id. On a
                // mismatch, only a notice is shown and the loaded document is still returned.
                if (IsFromExportDz)
                {
                    string kzdocId = Doc.Id.AsString(), currentDocId = this.doc.Id.AsString();
                    bool sameDoc = !string.Empty.Equals(currentDocId) && currentDocId.Equals(kzdocId);//一方可以为string.Empty，但是null最好转成string.Empty再比较。
                    string edocName = this.doc.Name.AsString().ReverseString().DecryptString().AsString(), kzjdocName = Doc.Name.AsString().ReverseString().DecryptString().AsString();
                    bool sameName = !string.Empty.Equals(edocName) && edocName.Equals(kzjdocName);
                    if (!sameName || !sameDoc)
                    {
                        if (ShowInf) FormHelper.ShowInfoMsg("文件：[" + KzjXmlPath + "]" + "与当前对码项目文件名【[" + this.doc.Name.AsString().ReverseString().DecryptString() + "]】不一致，无法进行文件内容对码核查。\r\n" + "这通常是因为该文件是在对码差异项目生成的对码清单(KZJXML文件)。请重新生成新的KZJXML文件再操作。", "提示");
                    }
                    else
                    {
                        this.doc.Tag = "fromKzjXml";
                    }
                }
                #endregion

                return Doc;
            }
            return null;
        }

        /// <summary>
        /// The check file is chosen in the open dialog (which starts at the one loaded before);
        /// nothing is done when it is cancelled. The tab name is captured first so the same page is
        /// shown again after the checks.
        /// </summary>
        void toolStripButtonKZJWJ_Click(object sender, EventArgs e)
        {
            var PageName = this.tabControlPages.SelectedTab.Text;
            if (this.ofdKzjXml.ShowDialog(this) != DialogResult.OK) return;
            this.KzjXmlPath = this.ofdKzjXml.FileName;
            var kzj = JudgeKzjXml(this.KzjXmlPath, false);
            if (kzj != null)
            {
                #region//定额库核对清单文件操作

                // The summary check runs first, then each page's check with isKzjFileJDYZ true and
                // no memento. Each DoChk* call skips a page whose box is unticked, and the
                // originally selected page is shown again at the end.
                this.Cursor = Cursors.WaitCursor;
                this.DoChkZjhz();
                this.DoChkQd(true, false);
                this.DoChkDe(true, false);
                this.DoChkZjcsf(true, false);
                this.DoChkQtf(true, false);
                this.GotoPage(PageName);
                this.Cursor = Cursors.Default;
                #endregion
            }
            else
            {
                // Even when loading fails, GotoPage runs again for the captured page, with its
                // unmatched-row search.
                GotoPage(PageName);
            }
        }

        void tabControlPages_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.GotoPage();
        }

        /// <summary>
        /// When the dialog's FileName is not an existing folder (it still holds the designer's
        /// "ofdKzjXml" before any load), it is replaced by 更新清单核对 followed by a yyyy-MM-dd-HH-mm-ss
        /// timestamp.
        /// </summary>
        void AdjustForm_Shown(object sender, EventArgs e)
        {
            if (Directory.Exists(this.ofdKzjXml.FileName)==false)
            {
                this.ofdKzjXml.FileName = "更新清单核对" + DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss");
            }
        }

        private void GotoPage()
        {
            GotoPage(this.tabControlPages.SelectedTab.Text);
        }

        /// <summary>
        /// Picks the tree of the page by its tab text and returns when the text names no known
        /// page. It then searches depth-first for the first node whose remark contains
        /// NoMatchItemMsg while groupBox1 is enabled, and adds one row to Tables[0]. With no
        /// starting at 1, the view first scrolls to the table's current last row, and the row is
        /// then added with the values 1 and 2. The search stops at that first hit.
        /// </summary>
        private void GotoPage(string pageName)
        {
            TreeListNodes nodes = null;
            switch (pageName)
            {
                case "清单核对":
                    nodes = adjustQDUserControl.tlQDHD.Nodes;
                    break;
                case "定额核对":
                    nodes = adjustDEUserControl.tlDEHD.Nodes;
                    break;
                case "总价措施费":
                    nodes = adjustZJCSFUserControl.tlZJCSF.Nodes;
                    break;
                case "其他费":
                    nodes = adjustQTFUserControl.tlQTF.Nodes;
                    break;
            }
            if (nodes == null)
            {
                return;
            }

            var no = 1;
            // The delegate is declared as null first so that the lambda can call itself for child
            // nodes.
            Predicate<TreeListNodes> funExsitNoEqual = null;
            funExsitNoEqual = (thisNodes) =>
            {
                foreach (TreeListNode node in thisNodes)
                {
                    if (node.GetValue(this.colHDRemark80).AsString().Contains(RemarkHelper.NoMatchItemMsg)
                        && this.groupBox1.Enabled == true)
                    {
                        if (no<=1)
                        {
                            this.workspace.ActiveExpansionView.AsTreeListView().ShenScrollToRowIndex(this.doc.Tables[0].Rows.Count - 1);
                        }
                        this.doc.Tables[0].Rows.Add(node.GetValue("filePath").AsString(),
                            no,
                            ++no,
                            node.GetValue(this.colHDRemark80),
                            node.GetValue("diffType"));
                        return true;
                    }
                    if (node.HasChildren)
                    {
                        if (funExsitNoEqual(node.Nodes) == true)
                        {
                            return true;
                        }
                    }
                }
                return false;
            };
            funExsitNoEqual(nodes);
        }

        /// <summary>
        /// 生成差异修改文档: the cost summary is first mended (DoFixZjhzKzj, then the bill page's
        /// FixZjhzKzj), then a text document, saved where the user chooses, lists page by page each
        /// row in which the project and the check file differ.
        /// </summary>
        void toolStripButtonKSFX_Click(object sender, EventArgs e)
        {
            using (var sfd = new SaveFileDialog { Filter = "差异修改文档(*.txt)|*.txt", FileName = "差异修改文档" + DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss") })
            {
                if (sfd.ShowDialog(this) != DialogResult.OK) return;
                this.Cursor = Cursors.WaitCursor;
                this.DoFixZjhzKzj();
                this.adjustQDUserControl.FixZjhzKzj();
                var text = new StringBuilder();
                text.AppendLine("差异修改文档");
                text.AppendLine("工程：" + this.doc.Name + "\t核对文件：" + this.KzjXmlPath);
                text.AppendLine("[清单核对]");
                // Bill rows are listed unless their Tag is not a QdItemCompareResult or the result
                // is BladeQDEqual or BladeQDNotCompared.
                foreach (TreeListNode node in this.adjustQDUserControl.tlQDHD.GetNodeList())
                {
                    var row = node.Tag as QdItemCompareResult;
                    if (row != null && row.ResultType != QdItemCompareResultTypes.BladeQDEqual && row.ResultType != QdItemCompareResultTypes.BladeQDNotCompared)
                        text.AppendLine(row.BH + "\t" + row.MC + "\t" + row.Workload);
                }
                text.AppendLine("[总价措施费]");
                // A measure-fee row is listed when its Result is non-empty and not 相同. Code and
                // name come from the ZB side when GCJ_FYXM is null, and from the TB side
                // otherwise.
                foreach (TreeListNode node in this.adjustZJCSFUserControl.tlZJCSF.GetNodeList())
                {
                    var row = this.adjustZJCSFUserControl.tlZJCSF.GetDataRecordByNode(node) as Controllers.ComparedItemMc;
                    if (row != null && !string.IsNullOrEmpty(row.Result) && row.Result != "相同")
                        text.AppendLine((row.GCJ_FYXM == null ? row.ZBBH : row.TBBH) + "\t" + (row.GCJ_FYXM == null ? row.ZBMC : row.TBMC) + "\t" + row.Result);
                }
                text.AppendLine("[其他费]");
                foreach (TreeListNode node in this.adjustQTFUserControl.tlQTF.GetNodeList())
                {
                    // An other-fee row with Value2 null is written as 同比无此项. Otherwise both sides
                    // are written as "a / b": FL 3 against 3.5 gives "费率 3 / 3.5", followed by the
                    // two JSS values.
                    var row = node.Tag as FyItemCompareResult;
                    if (row != null && row.DiffType != EnmDiffType.Equal)
                        text.AppendLine(row.Value1.BH + "\t" + row.Value1.MC + "\t" + (row.Value2 == null ? "同比无此项"
                            : "费率 " + row.Value1.FL + " / " + row.Value2.FL + "\t计算基数 " + row.Value1.JSS + " / " + row.Value2.JSS));
                }
                File.WriteAllText(sfd.FileName, text.ToString(), Encoding.UTF8);
                this.Cursor = Cursors.Default;
                FormHelper.ProgramStatusBar.WriteText1("生成差异修改文档：" + sfd.FileName, Color.DarkRed);
            }
        }

        /// <summary>
        /// Nothing happens unless the confirmation returns OK. Pages are applied in the order bill,
        /// measure fee, other fee, quota, and only ticked pages count. The finally blocks rebind,
        /// refresh the remarks and expand each tree even if AdjustSelectedData throws. The form is
        /// hidden, not closed, so GetInstance or CloseInstance still has to dispose it.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            var count = 0;
            LoggerSingleton.Instance.DebugFormat("===启动核对存石量线总：费用调整=============开始：");
            if (FormHelper.ShowConfirmMsg("提示", "是否确认关闭该界面,并为该项目计算出图纸校合费用项?", selectOkByElegentTimeout: true) == System.Windows.Forms.DialogResult.OK)
            {
                if (chkQd.Checked == true)
                {
                    count++;
                    this.adjustQDUserControl.TryPostEditor();
                    this.adjustQDUserControl.BindSource();
                    try
                    {
                        this.adjustQDUserControl.HuboRemarkRefresh();
                        this.adjustQDUserControl.AdjustSelectedData(false);
                    }
                    finally
                    {
                        this.adjustQDUserControl.BindSource();
                        this.adjustQDUserControl.HuboRemarkRefresh();

                        this.adjustQDUserControl.tlQDHD.ExpandAll();
                    }
                }
                if (chkZjcsf.Checked == true)
                {
                    count++;
                    this.adjustZJCSFUserControl.TryPostEditor();
                    this.adjustZJCSFUserControl.BindSource();
                    try
                    {
                        this.adjustZJCSFUserControl.HuboRemarkRefresh();
                        this.adjustZJCSFUserControl.AdjustSelectedData(false);
                    }
                    finally
                    {
                        this.adjustZJCSFUserControl.BindSource();
                        this.adjustZJCSFUserControl.HuboRemarkRefresh();

                        this.adjustZJCSFUserControl.tlZJCSF.ExpandAll();
                    }
                }
                if (chkQtf.Checked == true)
                {
                    count++;
                    this.adjustQTFUserControl.TryPostEditor();
                    this.adjustQTFUserControl.BindSource();
                    try
                    {
                        this.adjustQTFUserControl.HuboRemarkRefresh();
                        this.adjustQTFUserControl.AdjustSelectedData(false);
                    }
                    finally
                    {
                        this.adjustQTFUserControl.BindSource();
                        this.adjustQTFUserControl.HuboRemarkRefresh();

                        this.adjustQTFUserControl.tlQTF.ExpandAll();
                    }
                }
                if (chkDe.Checked == true)
                {
                    count++;
                    this.adjustDEUserControl.TryPostEditor();
                    this.adjustDEUserControl.BindSource();
                    try
                    {
                        this.adjustDEUserControl.HuboRemarkRefresh();
                        this.adjustDEUserControl.AdjustSelectedData(false);
                    }
                    finally
                    {
                        this.adjustDEUserControl.BindSource();
                        this.adjustDEUserControl.HuboRemarkRefresh();

                        this.adjustDEUserControl.tlDEHD.ExpandAll();
                    }
                }
                // The summary check reruns after all page adjustments. IsModified is set only when
                // at least one page was ticked.
                this.DoChkZjhz();
                if (count > 0)
                {
                    this.workspace.Document.IsModified = true;
                    FormHelper.ProgramStatusBar.WriteText1("核对存石量线总费用调整：修改了该项目", Color.DarkRed);
                }
                else
                {
                    FormHelper.ProgramStatusBar.WriteText1("核对存石量线总费用调整：检查完成", Color.DarkRed);
                }
                LoggerSingleton.Instance.DebugFormat("===核对存石量线总：费用调整=============完成。");
                // The settings boxes are set to the values MarkCheckGcParams captured, not to the
                // values it wrote.
                this.qbCheckBoxOriNotInspect.Checked = oriNotInspect;
                this.qbCheckBoxOriMastReset.Checked = oriMastReset;
                this.qbCheckBoxTfDBU.Checked = oriFirstGuideIdent;
                this.qbCheckBoxDzzjg.Checked = oriHasImportedGcxx;
                this.qbCheckBoxAF.Checked = oriIsAfterFYXTZAutoCheck;
                this.Hide();
            }
        }
        /// <summary>
        /// Runs the summary check with setting D17007 and the captured D16034 value, records a
        /// memento, and shows its progress through WinformHub.
        /// </summary>
        public void DoChkZjhz()
        {
            WinformHub.Open("启动工程汇总检查",
            () => this.doc.ChkZjHzByResetItems(this.doc.GetSoftSettingObject().D17007, oriIsAfterFYXTZAutoCheck, RaldaZa.Pricing.Constants.WinformConstants.DoChkProgressMsg,
            lastRunMsg: "对码差异统计中,用于差异报告生成...",
            recordMemento: true));
        }
        /// <summary>
        /// With the default false, only the summary is checked again, with finance generation on.
        /// With true, engineering data is imported and MarkCheckGcParams runs again, so the ori*
        /// values are read from the settings as they stand at that moment.
        /// </summary>
        public void DoFixZjhzKzj(bool doSetGcDzInfo = false)
        {
            var self = this;
            if (doSetGcDzInfo)
            {
                self.doc.ImportGczl();
                self.MarkCheckGcParams();
            }
            else
            {
                WinformHub.Open("修改工程汇总--补强", () => self.doc.ChkZjHzByResetItems(false, false, "正在修改工程汇总,以补充...", lastRunMsg: "完成，即将生成...", recordMemento: true, gerateFinance: true));
            }
        }
        /// <summary>
        /// This and the three methods after it follow the same rule. Each page's check runs through
        /// WinformHub only while its section box is ticked, and both flags are passed through
        /// unchanged.
        /// </summary>
        public void DoChkQd(bool isKzjFileJDYZ, bool recordMemento)
        {
            if (chkQd.Checked)
            {
                WinformHub.Open("核对清单", () => adjustQDUserControl.KzjAdjustQddm(isKzjFileJDYZ, recordMemento));
            }
        }
        public void DoChkDe(bool isKzjFileJDYZ, bool recordMemento)
        {
            if (chkDe.Checked)
            {
                WinformHub.Open("核对定额", () => adjustDEUserControl.KzjAdjustDede(isKzjFileJDYZ, recordMemento));
            }
        }
        public void DoChkZjcsf(bool isKzjFileJDYZ, bool recordMemento)
        {
            if (chkZjcsf.Checked)
            {
                WinformHub.Open("核对总价措施费", () => adjustZJCSFUserControl.KzjAdjustZJCSF(isKzjFileJDYZ, recordMemento));
            }
        }
        public void DoChkQtf(bool isKzjFileJDYZ, bool recordMemento)
        {
            if (chkQtf.Checked)
            { 
                WinformHub.Open("核对其他費", () => adjustQTFUserControl.KzjAdjustQtf(isKzjFileJDYZ, recordMemento));
            }
        }
        /// <summary>
        /// These five values are captured once per MarkCheckGcParams call. btnOK writes them back
        /// to the settings boxes, and DoChkZjhz passes oriIsAfterFYXTZAutoCheck on.
        /// </summary>
        private bool oriNotInspect { get; set; }
        private bool oriMastReset { get; set; }
        private bool oriFirstGuideIdent { get; set; }
        private bool oriHasImportedGcxx { get; set; }
        private bool oriIsAfterFYXTZAutoCheck { get; set; }
        /// <summary>
        /// Saves D17001, D17002, D17004, D17005 and D16034, then forces the first three to false
        /// and the last two to true on the same settings object.
        /// </summary>
        private void MarkCheckGcParams()
        {
            var p = this.doc;
            var so = p.GetSoftSettingObject();
            oriNotInspect = so.D17001;
            oriMastReset = so.D17002;
            oriFirstGuideIdent = so.D17004;
            oriHasImportedGcxx = so.D17005;
            oriIsAfterFYXTZAutoCheck = so.D16034;
            so.D17001 = false;
            so.D17002 = false;
            so.D17004 = false;
            so.D17005 = true;
            so.D16034 = true;
        }
        /// <summary>
        /// GetInstance closes and disposes this form, and the hidden replacement becomes the
        /// tracked instance.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            var rst = AdjustForm.GetInstance(this.workspace);
            rst.Hide();
        }

        /// <summary>
        /// Sets all four boxes, including chkDe, even though SetCheck has disabled them. Each
        /// change raises AsControl_CheckedChanged.
        /// </summary>
        private void toolStripBtnCheckAll_Click(object sender, EventArgs e)
        {
            this.chkQd.CheckState = this.chkQtf.CheckState = this.chkZjcsf.CheckState = this.chkDe.CheckState = System.Windows.Forms.CheckState.Checked;
        }

        private void toolStripBtnUncheckAll_Click(object sender, EventArgs e)
        {
            this.chkQd.CheckState = this.chkQtf.CheckState = this.chkZjcsf.CheckState = this.chkDe.CheckState = System.Windows.Forms.CheckState.Unchecked;
        }

        /// <summary>
        /// Only after confirmation is the 显示全部 state flipped and the 400 ms timer started.
        /// </summary>
        private void toolStripChkShowAll_Click(object sender, EventArgs e)
        {
            FormHelper.ProgramStatusBar.SetText1("启动重算比较");
            var msg = new StringBuilder();
            msg.AppendLine(String.Format("切换该选项将触发全局调整"));
            msg.AppendLine();
            msg.Append(String.Format("{0}", "是否确认该操作? "));
            if (FormHelper.ShowConfirmMsg("提示",msg.ToString()) == System.Windows.Forms.DialogResult.OK)
            {
                this.toolStripBtnExceptAdjusted.Checked = !this.toolStripBtnExceptAdjusted.Checked;
                FormHelper.ProgramStatusBar.WriteText1("切换该选项将触发全局调整" + ">>>" + "正在启动中，请稍候...");
                this.StartCalcProject();
            }
        }

        public void StartCalcProject()
        {
            this.timerCalcProject.Start();
        }

        /// <summary>
        /// Any tick with a selected tab index other than 4 disables the strip and panel, stops the
        /// timer, and re-enables them in the same tick. A start therefore leads to a single pass.
        /// </summary>
        private void timerCalcProject_Tick(object sender, EventArgs e)
        {
            if (this.tabControlPages.SelectedIndex != 4)
            {
                this.toolStripBtnStatus.Visible = this.toolStrip2.Enabled = false;
                this.dataGridControl1.Enabled = false;
                this.timerCalcProject.Stop();
                this.toolStripBtnStatus.Visible = this.toolStrip2.Enabled = true;
                this.dataGridControl1.Enabled = true;
            }
        }
        #region override
        /// <summary>
        /// Disposes the four page controls and unhooks filesHelper before disposing it. The
        /// designer container is disposed first.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                this.adjustQDUserControl.Dispose();
                this.adjustZJCSFUserControl.Dispose();
                this.adjustQTFUserControl.Dispose();
                this.adjustDEUserControl.Dispose();
                if (this.filesHelper != null)
                {
                    this.filesHelper.UnHookAll();
                    this.filesHelper.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion
        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdjustForm));
            this.pnlBase = new System.Windows.Forms.Panel();
            this.pnlMenu = new System.Windows.Forms.Panel();
            this.pnlViews1 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripBtnCheckAll = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtnUncheckAll = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonKZJWJ = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonKSFX = new System.Windows.Forms.ToolStripButton();
            this.pnlViews = new System.Windows.Forms.Panel();
            this.tabControlPages = new System.Windows.Forms.TabControl();
            this.清单核对 = new System.Windows.Forms.TabPage();
            this.总价措施费 = new System.Windows.Forms.TabPage();
            this.其他费 = new System.Windows.Forms.TabPage();
            this.label1 = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.ofdKzjXml = new System.Windows.Forms.OpenFileDialog();
            this.timerCalcProject = new System.Windows.Forms.Timer(this.components);
            this.定额核对 = new System.Windows.Forms.TabPage();
            // The four section boxes (清单, 定额, 总价措施费, 其他费) stand in toolStrip2, each through a
            // ToolStripControlHost, all ticked; the remaining settings boxes and the mismatch choice
            // are held by the form only.
            this.chkQd = new System.Windows.Forms.CheckBox { Name = "chkQd", Text = "清单", Checked = true, AutoSize = true, BackColor = System.Drawing.Color.Transparent };
            this.chkDe = new System.Windows.Forms.CheckBox { Name = "chkDe", Text = "定额", Checked = true, AutoSize = true, BackColor = System.Drawing.Color.Transparent };
            this.chkZjcsf = new System.Windows.Forms.CheckBox { Name = "chkZjcsf", Text = "总价措施费", Checked = true, AutoSize = true, BackColor = System.Drawing.Color.Transparent };
            this.chkQtf = new System.Windows.Forms.CheckBox { Name = "chkQtf", Text = "其他费", Checked = true, AutoSize = true, BackColor = System.Drawing.Color.Transparent };
            this.rbtnMissMatch = new System.Windows.Forms.RadioButton { Name = "rbtnMissMatch", Text = "不严格匹配" };
            this.toolStripBtnExceptAdjusted = new System.Windows.Forms.ToolStripButton { Name = "toolStripBtnExceptAdjusted", Text = "显示全部" };
            this.toolStripBtnExceptAdjusted.Click += new System.EventHandler(this.toolStripChkShowAll_Click);
            this.toolStripBtnStatus = new System.Windows.Forms.ToolStripButton { Name = "toolStripBtnStatus", Text = "正在计算...", Visible = false };
            this.dataGridControl1 = new System.Windows.Forms.Panel { Name = "dataGridControl1" };
            this.colHDRemark80 = new DevExpress.XtraTreeList.Columns.TreeListColumn { Name = "colHDRemark80", FieldName = "Remark", Caption = "备注" };
            this.qbCheckBoxOriNotInspect = new System.Windows.Forms.CheckBox { Name = "qbCheckBoxOriNotInspect" };
            this.qbCheckBoxOriMastReset = new System.Windows.Forms.CheckBox { Name = "qbCheckBoxOriMastReset" };
            this.qbCheckBoxTfDBU = new System.Windows.Forms.CheckBox { Name = "qbCheckBoxTfDBU" };
            this.qbCheckBoxDzzjg = new System.Windows.Forms.CheckBox { Name = "qbCheckBoxDzzjg" };
            this.qbCheckBoxAF = new System.Windows.Forms.CheckBox { Name = "qbCheckBoxAF" };
            this.pnlBase.SuspendLayout();
            this.pnlMenu.SuspendLayout();
            this.pnlViews1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.pnlViews.SuspendLayout();
            this.tabControlPages.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBase
            // 
            this.pnlBase.BackColor = System.Drawing.Color.White;
            this.pnlBase.Controls.Add(this.pnlMenu);
            this.pnlBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBase.Location = new System.Drawing.Point(0, 0);
            this.pnlBase.Margin = new System.Windows.Forms.Padding(4);
            this.pnlBase.Name = "pnlBase";
            this.pnlBase.Size = new System.Drawing.Size(1263, 31);
            this.pnlBase.TabIndex = 1;
            // 
            // pnlMenu
            // 
            this.pnlMenu.BackColor = System.Drawing.Color.White;
            this.pnlMenu.Controls.Add(this.pnlViews1);
            this.pnlMenu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMenu.Location = new System.Drawing.Point(0, 0);
            this.pnlMenu.Margin = new System.Windows.Forms.Padding(4);
            this.pnlMenu.Name = "pnlMenu";
            this.pnlMenu.Size = new System.Drawing.Size(1263, 31);
            this.pnlMenu.TabIndex = 2;
            // 
            // pnlViews1
            // 
            this.pnlViews1.BackColor = System.Drawing.SystemColors.HotTrack;
            this.pnlViews1.Controls.Add(this.panel1);
            this.pnlViews1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlViews1.Location = new System.Drawing.Point(0, 0);
            this.pnlViews1.Margin = new System.Windows.Forms.Padding(4);
            this.pnlViews1.Name = "pnlViews1";
            this.pnlViews1.Size = new System.Drawing.Size(1263, 31);
            this.pnlViews1.TabIndex = 3;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1263, 31);
            this.panel1.TabIndex = 4;
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.White;
            this.groupBox1.Controls.Add(this.toolStrip2);
            this.groupBox1.Controls.Add(this.toolStrip1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox1.Size = new System.Drawing.Size(1263, 31);
            this.groupBox1.TabIndex = 11;
            this.groupBox1.TabStop = false;
            // 
            // toolStrip2
            // 
            this.toolStrip2.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip2.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparator1,
            this.toolStripBtnCheckAll,
            this.toolStripBtnUncheckAll,
            this.toolStripSeparator2,
            new System.Windows.Forms.ToolStripControlHost(this.chkQd) { Name = "hostChkQd" },
            new System.Windows.Forms.ToolStripControlHost(this.chkDe) { Name = "hostChkDe" },
            new System.Windows.Forms.ToolStripControlHost(this.chkZjcsf) { Name = "hostChkZjcsf" },
            new System.Windows.Forms.ToolStripControlHost(this.chkQtf) { Name = "hostChkQtf" },
            this.toolStripBtnExceptAdjusted,
            this.toolStripBtnStatus});
            this.toolStrip2.Location = new System.Drawing.Point(504, 4);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Padding = new System.Windows.Forms.Padding(0);
            this.toolStrip2.Size = new System.Drawing.Size(624, 27);
            this.toolStrip2.TabIndex = 1;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 27);
            // 
            // toolStripBtnCheckAll
            // 
            this.toolStripBtnCheckAll.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.toolStripBtnCheckAll.Image = global::RaldaZa.QD2013.QdViewShare.费用项调整.Properties.Resources.checklist_16x16;
            this.toolStripBtnCheckAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtnCheckAll.Name = "toolStripBtnCheckAll";
            this.toolStripBtnCheckAll.Size = new System.Drawing.Size(85, 24);
            this.toolStripBtnCheckAll.Text = "全部勾选";
            this.toolStripBtnCheckAll.Click += new System.EventHandler(this.toolStripBtnCheckAll_Click);
            // 
            // toolStripBtnUncheckAll
            // 
            this.toolStripBtnUncheckAll.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.toolStripBtnUncheckAll.Image = global::RaldaZa.QD2013.QdViewShare.费用项调整.Properties.Resources.clearchecklist_16x16;
            this.toolStripBtnUncheckAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtnUncheckAll.Name = "toolStripBtnUncheckAll";
            this.toolStripBtnUncheckAll.Size = new System.Drawing.Size(85, 24);
            this.toolStripBtnUncheckAll.Text = "全部取消";
            this.toolStripBtnUncheckAll.Click += new System.EventHandler(this.toolStripBtnUncheckAll_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 27);
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonKZJWJ,
            this.toolStripButtonKSFX});
            this.toolStrip1.Location = new System.Drawing.Point(4, 4);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Padding = new System.Windows.Forms.Padding(0);
            this.toolStrip1.Size = new System.Drawing.Size(500, 27);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButtonKZJWJ
            // 
            this.toolStripButtonKZJWJ.Image = global::RaldaZa.QD2013.QdViewShare.费用项调整.Properties.Resources.importdata_16x16;
            this.toolStripButtonKZJWJ.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonKZJWJ.Name = "toolStripButtonKZJWJ";
            this.toolStripButtonKZJWJ.Size = new System.Drawing.Size(159, 24);
            this.toolStripButtonKZJWJ.Text = "导入KZJ文件并执行核对";
            this.toolStripButtonKZJWJ.Click += new System.EventHandler(this.toolStripButtonKZJWJ_Click);
            // 
            // toolStripButtonKSFX
            // 
            this.toolStripButtonKSFX.Image = global::RaldaZa.QD2013.QdViewShare.费用项调整.Properties.Resources.checklist_16x16;
            this.toolStripButtonKSFX.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonKSFX.Name = "toolStripButtonKSFX";
            this.toolStripButtonKSFX.Size = new System.Drawing.Size(108, 24);
            this.toolStripButtonKSFX.Text = "生成差异修改文档";
            this.toolStripButtonKSFX.Click += new System.EventHandler(this.toolStripButtonKSFX_Click);
            // 
            // pnlViews
            // 
            this.pnlViews.Controls.Add(this.tabControlPages);
            this.pnlViews.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlViews.Location = new System.Drawing.Point(0, 31);
            this.pnlViews.Margin = new System.Windows.Forms.Padding(4);
            this.pnlViews.Name = "pnlViews";
            this.pnlViews.Size = new System.Drawing.Size(1263, 583);
            this.pnlViews.TabIndex = 2;
            // 
            // tabControlPages
            // 
            this.tabControlPages.Controls.Add(this.清单核对);
            this.tabControlPages.Controls.Add(this.总价措施费);
            this.tabControlPages.Controls.Add(this.其他费);
            this.tabControlPages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPages.Location = new System.Drawing.Point(0, 0);
            this.tabControlPages.Margin = new System.Windows.Forms.Padding(4);
            this.tabControlPages.Name = "tabControlPages";
            this.tabControlPages.SelectedIndex = 0;
            this.tabControlPages.Size = new System.Drawing.Size(1263, 583);
            this.tabControlPages.TabIndex = 0;
            this.tabControlPages.SelectedIndexChanged += new System.EventHandler(this.tabControlPages_SelectedIndexChanged);
            // 
            // 清单核对
            // 
            this.清单核对.AutoScroll = true;
            this.清单核对.AutoSize = true;
            this.清单核对.Location = new System.Drawing.Point(4, 25);
            this.清单核对.Margin = new System.Windows.Forms.Padding(4);
            this.清单核对.Name = "清单核对";
            this.清单核对.Size = new System.Drawing.Size(1255, 554);
            this.清单核对.TabIndex = 0;
            this.清单核对.Text = "清单核对";
            this.清单核对.UseVisualStyleBackColor = true;
            // 
            // 总价措施费
            // 
            this.总价措施费.AutoScroll = true;
            this.总价措施费.AutoSize = true;
            this.总价措施费.Location = new System.Drawing.Point(4, 25);
            this.总价措施费.Margin = new System.Windows.Forms.Padding(4);
            this.总价措施费.Name = "总价措施费";
            this.总价措施费.Size = new System.Drawing.Size(1255, 554);
            this.总价措施费.TabIndex = 1;
            this.总价措施费.Text = "总价措施费";
            this.总价措施费.UseVisualStyleBackColor = true;
            // 
            // 其他费
            // 
            this.其他费.AutoScroll = true;
            this.其他费.AutoSize = true;
            this.其他费.Location = new System.Drawing.Point(4, 25);
            this.其他费.Margin = new System.Windows.Forms.Padding(4);
            this.其他费.Name = "其他费";
            this.其他费.Size = new System.Drawing.Size(1255, 554);
            this.其他费.TabIndex = 2;
            this.其他费.Text = "其他费";
            this.其他费.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Location = new System.Drawing.Point(0, 547);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(1263, 36);
            this.label1.TabIndex = 0;
            this.label1.Text = "提示: 该功能默认检查分清单编码相等核对，需要(第一个斜杠前面)的工程量平方米二位小数点核对，(第二个斜杠前面)计算核对。" +
    "\r\n 再次提示工程量相差可能在:1个平方至3平方内，工程量输出时候最多保持3位精度。(该操作关门后会立即提交数据)";
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnOK.Image = global::RaldaZa.QD2013.QdViewShare.费用项调整.Properties.Resources.OK_16x16;
            this.btnOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOK.Location = new System.Drawing.Point(0, 583);
            this.btnOK.Margin = new System.Windows.Forms.Padding(4);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(1263, 31);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "确定：启动费用项调整前台页面(重要说明：本功能会彻底清理斜杠后的的行，并对斜杠后大于11汉字与工程量项目进行分别调整，在该操作下，本软件只允许操作第一个斜杠前的算法)";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnCancel.Image = global::RaldaZa.QD2013.QdViewShare.费用项调整.Properties.Resources.Cancel_16x16;
            this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancel.Location = new System.Drawing.Point(0, 614);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(1263, 31);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "取消：放弃费用项调整并进入软件编辑界面";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // ofdKzjXml
            // 
            this.ofdKzjXml.FileName = "ofdKzjXml";
            this.ofdKzjXml.Title = "导入定额专业库更新清单核对文件";
            // 
            // timerCalcProject
            // 
            this.timerCalcProject.Interval = 400;
            this.timerCalcProject.Tick += new System.EventHandler(this.timerCalcProject_Tick);
            // 
            // 定额核对
            // 
            this.定额核对.AutoScroll = true;
            this.定额核对.AutoSize = true;
            this.定额核对.Location = new System.Drawing.Point(4, 25);
            this.定额核对.Margin = new System.Windows.Forms.Padding(4);
            this.定额核对.Name = "定额核对";
            this.定额核对.Size = new System.Drawing.Size(1255, 554);
            this.定额核对.TabIndex = 1;
            this.定额核对.Text = "定额核对";
            this.定额核对.UseVisualStyleBackColor = true;
            // 
            // AdjustForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1263, 645);
            this.ControlBox = false;
            this.Controls.Add(this.pnlViews);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.pnlBase);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "AdjustForm";
            this.Text = "造价平台2015";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AdjustForm_FormClosing);
            this.Shown += new System.EventHandler(this.AdjustForm_Shown);
            this.pnlBase.ResumeLayout(false);
            this.pnlMenu.ResumeLayout(false);
            this.pnlViews1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.pnlViews.ResumeLayout(false);
            this.tabControlPages.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}

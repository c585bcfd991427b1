/*
 * Hosts the indicator-analysis window: a DevExpress spreadsheet on the left and an embedded
 * GsfaDataForm on the right, separated by a splitter. Choosing a calculation scheme, opening the
 * rules link or first showing the form runs AutoAnalze. AutoAnalze parses the workbook through
 * ZbProjectHelper and refreshes it, then raises RefreshData on the UI thread so the side form
 * rebinds to the same helper. The building area "jzmj" is read from and written to the helper's
 * DecJDB table, together with version properties. Preview mode disables the editing buttons and
 * colors the cells that map to filter items.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using QdAnalyze;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.Spreadsheet;
using RaldaZa.QD2013.Model.Analyze;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraSpreadsheet;
using RaldaZa.UIControl;
using RaldaZa.Framework.Core;
using Microsoft.Win32;
using System.IO;
using NPOI.SS.UserModel;

using RaldaZa.Framework.Extension;
using RaldaZa.Framework.Core.WinForm.WaitForm;

namespace QdAnalyzeReport
{
    public partial class ZbFxDataForm : Form
    {
        /// <summary>
        /// Workspace whose document feeds the helper; AutoAnalze compares its Key with the active
        /// workspace.
        /// </summary>
        IDocumentWorkspace _workspace;
        WorkbookHelper _workbookHelper;
        /// <summary>
        /// Shared with the side form and the detail windows; each analysis re-parses the same
        /// instance.
        /// </summary>
        ZbProjectHelper zbprjHelper;
        /// <summary>
        /// Side panel; subscribed to RefreshData in the constructor, so each analysis pushes the
        /// helper into it.
        /// </summary>
        GsfaDataForm _form;
        public event RefreshDelegate RefreshData;
        public delegate void RefreshDelegate(ZbProjectHelper zbprjHelper);

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel pnlJjMode;
        private System.Windows.Forms.Button btnInsertGcgkData;
        private System.Windows.Forms.Button btnInsertGcData;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnSelectTemplete;
        private System.Windows.Forms.Panel pnlBzMode;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton rbModeEditor;
        private System.Windows.Forms.RadioButton rbModePreView;
        private SpreadsheetControl sheetCtl;
        private System.Windows.Forms.LinkLabel LLblGsSet;
        private System.Windows.Forms.Button btnFxSet;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cbbGsFaList;
        private System.Windows.Forms.LinkLabel LLblGsMx;
        private System.Windows.Forms.Panel pnlRight;
        private cxSplitter splitterGsfa;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tbJZMJ;
        private System.Windows.Forms.Button btnJZMJ;

        public ZbFxDataForm(IDocumentWorkspace aworkspace)
        {
            InitializeComponent();
            this._workspace = aworkspace;
            this.zbprjHelper = new ZbProjectHelper(aworkspace.Document);

            // Restores the saved width of the sheet panel; a missing or non-numeric setting keeps
            // the designer width.
            string txSize = AppFrameFacade.GetSettingService().GetSettingValue("ZbFxDataForm.LeftWidth");
            int size;
            if (int.TryParse(txSize, out size))
            {
                this.panel2.Width = size;
            }

            _workbookHelper = new WorkbookHelper(this.sheetCtl);
            this.sheetCtl.CellValueChanged += sheetCtl_CellValueChanged;

            this._form = new GsfaDataForm();
            this.RefreshData += this._form.RefreshData;
            // A Form can only be added as a child control when it is not top-level.
            this._form.TopLevel = false;
            this.pnlRight.Controls.Add(this._form);

            this._form.Dock = DockStyle.Fill;
            this._form.Show();
            // Persists the sheet panel width every time the splitter moves; the constructor reads
            // the same setting key back.
            this.splitterGsfa.SplitterMoved += delegate(object sender, SplitterEventArgs e)
            {
                AppFrameFacade.GetSettingService().SaveSetting("ZbFxDataForm.LeftWidth", panel2.Width.ToString());
            };

            rbModePreView.Checked = rbModeEditor.Checked;

            cbbGsFaList.Items.Add(QdConstVars._zonghe);
            cbbGsFaList.Items.Add(QdConstVars._tulu);
            cbbGsFaList.Items.Add(QdConstVars._runway);
            cbbGsFaList.Items.Add(QdConstVars._xiadong);
            cbbGsFaList.Items.Add(QdConstVars._zhidong);

            cbbGsFaList.Items.Add(QdConstVars._qm);
            cbbGsFaList.Items.Add(QdConstVars._anl_rate);
            cbbGsFaList.Items.Add(QdConstVars._anl_type);
            // Setting SelectedItem here raises SelectedIndexChanged, so an analysis already starts
            // inside the constructor.
            cbbGsFaList.SelectedItem = QdConstVars._zonghe;
            this.label3.Text = QdConstVars._jzmj;
        }

        /// <summary>
        /// Throws when nothing is selected; the constructor selects _zonghe so the property has a
        /// value from then on.
        /// </summary>
        private string CurFaName
        {
            get
            {
                return this.cbbGsFaList.SelectedItem.ToString();
            }
        }

        #region //核心数据
        /// <summary>
        /// The work runs in the wait dialog's callback. It only does anything when this form's
        /// workspace is the active one, or when force is true. The order is parse, save area,
        /// initialize the expression parser, build adorners, refresh.
        /// </summary>
        private void AutoAnalze(bool force = false)
        {
            WaitDialogForm.ShowAsyn(
                (sender, args) =>
                {
                    var yz = new ExpParse();

                    if ((DocManager.Current.ActiveDocumentWorkspace != null &&
                        _workspace.Key == DocManager.Current.ActiveDocumentWorkspace.Key)
                        || force)
                    {
                        // Parsing must come first, because the area read and the refresh below
                        // both use what it loads.
                        this.zbprjHelper.Parse(this._workbookHelper, this.CurFaName);
                        try
                        {
                            // Only the 清单 and 综合 schemes copy the parsed area back through
                            // SaveToDocPropertys.
                            if (this.CurFaName == QdConstVars._qm || this.CurFaName == QdConstVars._zonghe)
                            {
                                var jzmj = this.zbprjHelper.DecJDB.Value("jzmj").ToDouble();
                                this.SaveToDocPropertys(jzmj);
                            }

                            yz.InitialCodeDom(zbprjHelper.DecJDB, zbprjHelper.DecJDB);
                            var watch1 = ExcelParse.StopwatchStart();
                            
                            this._workbookHelper.BuildAdorners();

                            // Writes the adorner build time to debug output.
                            watch1.WriteWatchInfoToDebug(false);
                            this._workbookHelper.Refresh(this.zbprjHelper, yz);
                        }
                        finally
                        {
                        }

                        // BeginInvoke queues the event and the closing of the wait window onto the
                        // form's UI thread.
                        this.BeginInvoke(new MethodInvoker(
                            () =>
                            {
                                if (this.RefreshData != null)
                                    RefreshData(this.zbprjHelper);

                                if (args != null && args.State != null)
                                    args.State.WaitWindow.Close();
                            }
                            ));
                    }
                },
                new RaldaZa.Framework.Core.WaitWindowOptions(false, true)
                {
                    PanelImage = WaitWindowBusyImages.BusyImages.First(),
                    PanelPadding = new Padding(10, 25, 300, 25),
                    PerformanceStepCount = 5,
                    PanelAnimation = WaitWindowOptions.PanelAnimationTypes.Fade,
                    ContentAlignment = ContentAlignment.MiddleLeft,
                    Text="正在分析请等待..",
                    IcoVisible = true,
                }
                );
        }
        #endregion

        private void btnSaveAsTemplete_Click(object sender, EventArgs e)
        {
            SaveTemplete();
        }

        #region 事件
        private void btnSelectTemplete_Click(object sender, EventArgs e)
        {
            AppFrameFacade.GetCommandLineService().Execute("Command.ReportCenter");
        }

        /// <summary>
        /// 插入工程概况: the project-overview window (GkInfoFrm); the item double-clicked there is
        /// written into the sheet's active cell, and the template counts as changed.
        /// </summary>
        private void btnInsertGcgkData_Click(object sender, EventArgs e)
        {
            // The chosen overview item's value goes into the current selection, and the template
            // is then marked as changed.
            RaldaZa.QD2013.编制说明.GkInfoFrm.ShowGcgkInfo(_workspace, this, gkXm =>
            {
                this.sheetCtl.ActiveWorksheet.Selection.Value = gkXm.Value;
                IsMbChanged = true;
            });
        }

        /// <summary>
        /// 插入工程数据: the project's data (its bill items, materials, machines, units) in the detail window (XmGsForm).
        /// </summary>
        private void btnInsertGcData_Click(object sender, EventArgs e)
        {
            using (var form = new XmGsForm(this.zbprjHelper))
            {
                form.RefreshData();
                form.ShowDialog(this);
            }
        }
        #endregion

        public bool IsMbChanged { get; set; }

        /// <summary>
        /// Both radio buttons share this handler; the unchecked one returns early, so each switch
        /// is handled once. Editor mode enables the toolbar, and enables the sheet panel only while
        /// the side form is hidden. Preview mode disables all of it and repaints the mapped cells.
        /// </summary>
        private void rbModeEditor_CheckedChanged(object sender, EventArgs e)
        {
            var rb = sender as RadioButton;
            if (rb != null && rb.Checked == true)
            {
                if (rbModeEditor.Checked == true)
                {
                    panel2.Enabled = !this._form.Visible;
                    cbbGsFaList.Enabled = true;
                    btnSelectTemplete.Enabled = true;
                    btnSave.Enabled = true;
                    btnInsertGcData.Enabled = true;
                    btnInsertGcgkData.Enabled = true;
                    btnFxSet.Enabled = true;
                }
                else
                {
                    panel2.Enabled = false;
                    cbbGsFaList.Enabled = false;
                    btnSelectTemplete.Enabled = false;
                    btnSave.Enabled = false;
                    btnInsertGcData.Enabled = false;
                    btnInsertGcgkData.Enabled = false;
                    btnFxSet.Enabled = false;

                    var sheet = this.sheetCtl.ActiveWorksheet;
                    GsfaItem item;
                    bool isGsCell;
                    // Cells that GetValue maps to a filter item turn red. Every other mapped cell
                    // is set to white and then has its formats cleared. Unmapped cells are left
                    // alone.
                    foreach (var range in sheet.UsedRange)
                    {
                        isGsCell = _workbookHelper.GetValue(range, out item);
                        if (isGsCell == true)
                        {
                            if (item.Group == "filter" && item.Group != "add")
                            {
                                range.FillColor = Color.Red;
                            }
                            else
                            {
                                range.FillColor = Color.White;
                                sheet.ClearFormats(range);
                            }
                        }
                    }
                }
            }
        }

        #region 界面变化
        /// <summary>
        /// Filter cells are ignored. For any other mapped cell, each distinct name in its
        /// expression matching QUtil.PATTERN marks the template as changed.
        /// </summary>
        private void sheetCtl_CellValueChanged(object sender, SpreadsheetCellEventArgs e)
        {
            try
            {
                var item = _workbookHelper.GetValue(e.Cell);
                if (item != null)
                {
                    var exp = item.Exp;
                    if (item.Group == "filter")
                        return;

                    if (string.IsNullOrWhiteSpace(exp) == false)
                    {
                        var collection1 = Regex.Matches(exp, QUtil.PATTERN);
                        var names = collection1.OfType<Match>().Select(u => u.Value).Distinct().ToList();

                        foreach (var str in names)
                        {
                            var collection2 = Regex.Matches(str, QUtil.REGEX);
                            // A name that QUtil.REGEX does not match makes First throw, and the
                            // empty catch below ends the handler silently.
                            var var = collection2.OfType<Match>().First();
                            var newItem = new GsfaItem()
                            {
                                Group = "add",
                                MC = string.Join(".", var.Groups.OfType<Group>().Skip(4).Select(u => u.Value).ToArray()),
                                Var = str.Replace(@"$", ""),
                                JE = 0
                            };
                            exp = exp.Replace(str, newItem.Value);
                            IsMbChanged = true;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region 计算规则调整
        /// <summary>
        /// Reopens the side form if it was hidden, then reanalyzes and refreshes the area box.
        /// </summary>
        private void LLblGsSet_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (this._form.Visible == false)
            {
                this._form.Show();
            }

            this._form.BringToFront();
            AutoAnalze();
            ShowData();
        }
        #endregion

        #region  保存页面
        private void btnFxSet_Click(object sender, EventArgs e)
        {
            SaveTemplete();
        }
        #endregion

        #region  切换计算规则
        /// <summary>
        /// Every scheme change reruns the analysis for the new CurFaName.
        /// </summary>
        private void cbbGsFaList_SelectedIndexChanged(object sender, EventArgs e)
        {
            AutoAnalze();
            ShowData();
        }
        #endregion

        /// <summary>
        /// Forcing index 0 raises no change event when that entry is already selected, so the
        /// analysis is also queued explicitly, to run after the form has been shown.
        /// </summary>
        private void ZbFxDataForm_Shown(object sender, EventArgs e)
        {
            this.cbbGsFaList.SelectedIndex = 0;
            this.BeginInvoke(new MethodInvoker(
                () =>
                {
                    AutoAnalze();
                    ShowData();
                }));
        }

        /// <summary>
        /// Shows the analysis's building area in its box.
        /// </summary>
        private void ShowData()
        {
            this.tbJZMJ.Text = this.zbprjHelper.DecJDB.Value("jzmj").ToDouble().ToString();
        }

        private void LLblGsMx_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            GsMxForm.Instance.ShowFxReport(this.zbprjHelper);
        }

        private void SaveTemplete()
        {
            // The "ConfirmSave" = "1" argument is passed with the save command.
            AppFrameFacade.GetCommandLineService().Execute("Command.File.Save", new Dictionary<string, object>() { { "ConfirmSave", "1" } });
        }

        private void btnJZMJ_Click(object sender, EventArgs e)
        {
            var zjzmj = this.tbJZMJ.Text.ToDouble();
            this.SaveToDocPropertys(zjzmj);
        }

        /// <summary>
        /// The area is written, and the entry table rebuilt, only when the value differs exactly
        /// from the stored one: with 1200 stored, 1200 changes nothing, while 1250 triggers both.
        /// The two version properties are written on every call.
        /// </summary>
        private void SaveToDocPropertys(double zjzmj)
        {
            if (this.zbprjHelper.DecJDB.Value("jzmj").ToDouble() != zjzmj)
            {
                this.zbprjHelper.DecJDB.SetVal("jzmj", new DecEntetPart(zjzmj), "建筑面积");
                this.zbprjHelper.DecEntertTable(zjzmj);//1605模板
            }

            //写版本号
            this.zbprjHelper.DecJDB.SetStringProp(QdConstVars.QDWGVER, QDAssistant.SingletonCores, "描述编号");
            this.zbprjHelper.DecJDB.SetStringProp(QdConstVars.QDAPPVER, QDAssistant.SingletonCores.AppVersion, "软件版本");
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.pnlJjMode = new System.Windows.Forms.Panel();
            this.btnInsertGcgkData = new System.Windows.Forms.Button();
            this.btnInsertGcData = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnSelectTemplete = new System.Windows.Forms.Button();
            this.pnlBzMode = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.rbModeEditor = new System.Windows.Forms.RadioButton();
            this.rbModePreView = new System.Windows.Forms.RadioButton();
            this.sheetCtl = new SpreadsheetControl();
            this.LLblGsSet = new System.Windows.Forms.LinkLabel();
            this.btnFxSet = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.cbbGsFaList = new System.Windows.Forms.ComboBox();
            this.LLblGsMx = new System.Windows.Forms.LinkLabel();
            this.pnlRight = new System.Windows.Forms.Panel();
            this.splitterGsfa = new cxSplitter();
            this.label3 = new System.Windows.Forms.Label();
            this.tbJZMJ = new System.Windows.Forms.TextBox();
            this.btnJZMJ = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.pnlJjMode.SuspendLayout();
            this.pnlBzMode.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBzMode: 编辑 / 预览
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 9);
            this.label1.Name = "label1";
            this.label1.Text = "模式：";
            this.rbModeEditor.AutoSize = true;
            this.rbModeEditor.Location = new System.Drawing.Point(48, 7);
            this.rbModeEditor.Name = "rbModeEditor";
            this.rbModeEditor.Text = "编辑";
            this.rbModeEditor.CheckedChanged += new System.EventHandler(this.rbModeEditor_CheckedChanged);
            this.rbModePreView.AutoSize = true;
            this.rbModePreView.Location = new System.Drawing.Point(100, 7);
            this.rbModePreView.Name = "rbModePreView";
            this.rbModePreView.Text = "预览";
            this.rbModePreView.CheckedChanged += new System.EventHandler(this.rbModeEditor_CheckedChanged);
            this.pnlBzMode.Controls.Add(this.rbModePreView);
            this.pnlBzMode.Controls.Add(this.rbModeEditor);
            this.pnlBzMode.Controls.Add(this.label1);
            this.pnlBzMode.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlBzMode.Name = "pnlBzMode";
            this.pnlBzMode.Size = new System.Drawing.Size(160, 32);
            // 
            // pnlJjMode: 模板与数据插入
            // 
            this.btnSelectTemplete.Location = new System.Drawing.Point(3, 4);
            this.btnSelectTemplete.Name = "btnSelectTemplete";
            this.btnSelectTemplete.Size = new System.Drawing.Size(75, 23);
            this.btnSelectTemplete.Text = "选择模板";
            this.btnSelectTemplete.Click += new System.EventHandler(this.btnSelectTemplete_Click);
            this.btnSave.Location = new System.Drawing.Point(81, 4);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.Text = "保存";
            this.btnSave.Click += new System.EventHandler(this.btnSaveAsTemplete_Click);
            this.btnInsertGcData.Location = new System.Drawing.Point(159, 4);
            this.btnInsertGcData.Name = "btnInsertGcData";
            this.btnInsertGcData.Size = new System.Drawing.Size(90, 23);
            this.btnInsertGcData.Text = "插入工程数据";
            this.btnInsertGcData.Click += new System.EventHandler(this.btnInsertGcData_Click);
            this.btnInsertGcgkData.Location = new System.Drawing.Point(252, 4);
            this.btnInsertGcgkData.Name = "btnInsertGcgkData";
            this.btnInsertGcgkData.Size = new System.Drawing.Size(90, 23);
            this.btnInsertGcgkData.Text = "插入工程概况";
            this.btnInsertGcgkData.Click += new System.EventHandler(this.btnInsertGcgkData_Click);
            this.pnlJjMode.Controls.Add(this.btnInsertGcgkData);
            this.pnlJjMode.Controls.Add(this.btnInsertGcData);
            this.pnlJjMode.Controls.Add(this.btnSave);
            this.pnlJjMode.Controls.Add(this.btnSelectTemplete);
            this.pnlJjMode.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlJjMode.Name = "pnlJjMode";
            this.pnlJjMode.Size = new System.Drawing.Size(345, 32);
            // 
            // 计算方案、建筑面积
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(510, 9);
            this.label2.Name = "label2";
            this.label2.Text = "计算方案：";
            this.cbbGsFaList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbGsFaList.Location = new System.Drawing.Point(575, 5);
            this.cbbGsFaList.Name = "cbbGsFaList";
            this.cbbGsFaList.Size = new System.Drawing.Size(120, 20);
            this.cbbGsFaList.SelectedIndexChanged += new System.EventHandler(this.cbbGsFaList_SelectedIndexChanged);
            this.btnFxSet.Location = new System.Drawing.Point(700, 4);
            this.btnFxSet.Name = "btnFxSet";
            this.btnFxSet.Size = new System.Drawing.Size(75, 23);
            this.btnFxSet.Text = "保存设置";
            this.btnFxSet.Click += new System.EventHandler(this.btnFxSet_Click);
            this.LLblGsSet.AutoSize = true;
            this.LLblGsSet.Location = new System.Drawing.Point(780, 9);
            this.LLblGsSet.Name = "LLblGsSet";
            this.LLblGsSet.Text = "计算规则";
            this.LLblGsSet.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LLblGsSet_LinkClicked);
            this.LLblGsMx.AutoSize = true;
            this.LLblGsMx.Location = new System.Drawing.Point(840, 9);
            this.LLblGsMx.Name = "LLblGsMx";
            this.LLblGsMx.Text = "计算明细";
            this.LLblGsMx.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LLblGsMx_LinkClicked);
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(900, 9);
            this.label3.Name = "label3";
            this.tbJZMJ.Location = new System.Drawing.Point(970, 5);
            this.tbJZMJ.Name = "tbJZMJ";
            this.tbJZMJ.Size = new System.Drawing.Size(80, 21);
            this.btnJZMJ.Location = new System.Drawing.Point(1055, 4);
            this.btnJZMJ.Name = "btnJZMJ";
            this.btnJZMJ.Size = new System.Drawing.Size(50, 23);
            this.btnJZMJ.Text = "确定";
            this.btnJZMJ.Click += new System.EventHandler(this.btnJZMJ_Click);
            // 
            // panel1: 顶部工具栏
            // 
            this.panel1.Controls.Add(this.btnJZMJ);
            this.panel1.Controls.Add(this.tbJZMJ);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.LLblGsMx);
            this.panel1.Controls.Add(this.LLblGsSet);
            this.panel1.Controls.Add(this.btnFxSet);
            this.panel1.Controls.Add(this.cbbGsFaList);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.pnlJjMode);
            this.panel1.Controls.Add(this.pnlBzMode);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1120, 32);
            // 
            // panel2: 分析表
            // 
            this.sheetCtl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sheetCtl.Name = "sheetCtl";
            this.panel2.Controls.Add(this.sheetCtl);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(700, 560);
            // 
            // splitterGsfa
            // 
            this.splitterGsfa.Dock = System.Windows.Forms.DockStyle.Left;
            this.splitterGsfa.Name = "splitterGsfa";
            this.splitterGsfa.Size = new System.Drawing.Size(cxSplitter.SplitterDefaultSize, 560);
            // 
            // pnlRight: 计算方案数据
            // 
            this.pnlRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRight.Name = "pnlRight";
            // 
            // ZbFxDataForm
            // 
            this.ClientSize = new System.Drawing.Size(1120, 592);
            this.Controls.Add(this.pnlRight);
            this.Controls.Add(this.splitterGsfa);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "ZbFxDataForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "指标分析";
            this.Shown += new System.EventHandler(this.ZbFxDataForm_Shown);
            this.pnlBzMode.ResumeLayout(false);
            this.pnlBzMode.PerformLayout();
            this.pnlJjMode.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}

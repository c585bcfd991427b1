/*
 * Lets the user swap the price-inquiry and shift-rate files bound to the open workbook through an
 * embedded XxjFilesControl. The constructor reads the document's view model, keeps its two file
 * lists and a CljgHelper, and copies the caller's selection into the control. OnLoad copies the
 * selection again, so property changes made after construction reach the control. On OK the
 * control first starts its archive step, then WorkspaceAgent loads the chosen identifiers into the
 * document, optionally followed by ActiveCsToGc. Callers set the Selected* properties,
 * KeepUserEdit and MatchedAtts before the form loads, because the control reads them only at
 * construction and load.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using RaldaZa;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QdViewShare;
using RaldaZa.QD2013.ValuationBasis;
using RaldaZa.QD2013.计价依据.类;
using DevExpress.Spreadsheet;
using Newtonsoft.Json;

namespace RaldaZa.QD2013.计价依据
{
    /// <summary>
    /// Dialog that swaps the price-inquiry file and machinery shift-rate table applied to the open
    /// workbook. The caller sets the selection properties, and OK applies them.
    /// </summary>
    public class ChangeYzgjXxjFrm : Form
    {

        /// <summary>
        /// Taken from the view model's XxjFiles and sent to the control as JSON. Its count decides
        /// whether OK may proceed.
        /// </summary>
        private List<JgwjItem> xxjFilesInDoc;  // 记录该价格文件在文档中的布局表达式、所在文件簿的ID

        /// <summary>
        /// Taken from the view model's JxtbFiles and only sent to the control as JSON. OK does not
        /// check it.
        /// </summary>
        private List<JgwjItem> jxtbFilesInDoc;
        /// <summary>
        /// Built from the view document and the selected row's file name. This form only tests it
        /// for null, in OnLoad.
        /// </summary>
        private CljgHelper cljgHelper;
        #region 公开属性 修改

        //修改 
        private long i换入编号;
        /// <summary>
        /// Backs SelectedXxjName and reaches the control as CurrentXxjName. ApplyXxjToDocument does
        /// not use it.
        /// </summary>
        private string s换入名称;
        /// <summary>
        /// Backs SelectedJxtbIdent, which is passed to LoadXxjIntoDoc as the shift-rate identifier.
        /// </summary>
        private long i换入套价;
        /// <summary>
        /// Passed unchanged to LoadXxjIntoDoc. It stays null unless a caller sets MatchedAtts.
        /// </summary>
        private XxjMatchedAtt matchedAtts;
        /// <summary>
        /// Defaults to false, so ActiveCsToGc is skipped unless a caller sets KeepUserEdit.
        /// </summary>
        private bool _KeepUserEdit;
        private IDocumentWorkspace workspace;

        #endregion

        #region 公开属性 增加

        #endregion

        #region 构造函数

        /// <summary>
        /// xxjFilesControl comes back null when the document has no view model or when setup
        /// throws, so callers must check it. On a throw the history checkbox is also unchecked and
        /// disabled.
        /// </summary>
        public ChangeYzgjXxjFrm(IDocumentWorkspace workspace, out XxjFilesControl xxjFilesControl)
        {
            InitializeComponent();

            this.Workspace = workspace;
            try
            {
                // With no view model the constructor returns early, and the embedded control is
                // never initialised.
                var vm = ExcelFrmHandle.GetXxjViewModelFromDoc();
                if (vm == null)
                {
                    xxjFilesControl = null;
                    return;
                }
                vm.GetExtraCols();
                // A null SelectedRowJgwjEntity makes this line throw, which lands in the catch
                // below and disables history.
                var filename = vm.SelectedRowJgwjEntity.FILENAME;
                this.CljgHelper = new CljgHelper(WorkspaceAgent.ViewDoc, filename);
                this.XxjFilesInDoc = vm.XxjFiles;
                this.JxtbFilesInDoc = vm.JxtbFiles;
                // Assigned before InitXxjFilesControl, so a throw inside that call still resets
                // the out value to null in the catch.
                xxjFilesControl = this.xxjFilesControl;
                // Copies the current property values into the control. They are copied again when
                // the form loads, so property changes made after construction reach it.
                this.InitXxjFilesControl();
            }
            catch (Exception)
            {
                // Fields assigned before the throw keep their values, and only the out parameter
                // and the checkbox are reset. The xxjFilesControl field itself is untouched, so OK
                // still calls into it.
                this.cbEnableHistory.Checked = false;
                this.cbEnableHistory.Enabled = false;
                xxjFilesControl = null;
            }

        }

        /// <summary>
        /// 将控件绑定到 控件对应属性上
        /// </summary>
        private void InitXxjFilesControl()
        {
            this.xxjFilesControl.CityName = CommonValues.City;
            this.xxjFilesControl.ConfigDir = SysPathHelper.Instance.GetSysPath();
            this.xxjFilesControl.CurrentXxjIdent = this.SelectedXxjIdent;
            this.xxjFilesControl.CurrentJxtbIdent = this.SelectedJxtbIdent;
            this.xxjFilesControl.CurrentRecArchivesDir = SysPathHelper.Instance.GetArchivesDir();
            this.xxjFilesControl.ProjectFileDir = Path.GetDirectoryName(WorkspaceAgent.ViewDocPath);
            // Newtonsoft serialises a null list as the text "null", not "[]".
            this.xxjFilesControl.CurrentJsonJxtbInDoc = JsonConvert.SerializeObject(this.JxtbFilesInDoc);
            this.xxjFilesControl.CurrentJsonXxjInDoc = JsonConvert.SerializeObject(this.XxjFilesInDoc);
            this.xxjFilesControl.CurrentXxjName = this.s换入名称;
            // Fed from the same field that backs SelectedJxtbIdent.
            this.xxjFilesControl.CurrentJxtbDuanjia = this.i换入套价;
        }

        protected override void OnLoad(EventArgs e)
        {
            // A null helper means the constructor returned early or threw before building it. A
            // disabled checkbox means the catch ran. In either case the control is not refreshed.
            if (this.CljgHelper != null && this.cbEnableHistory.Enabled)
            {
                this.InitXxjFilesControl();
            }
            base.OnLoad(e);
        }

        #region 窗口初始化时的显示

        private void SetDefaultItem()
        {
        }

        #endregion

        private IDocumentWorkspace Workspace
        {
            get { return this.workspace; }
            set { this.workspace = value; }
        }
        #endregion

        /// <summary>
        /// Loads the chosen files into the document. User edits are transferred only when the load
        /// succeeded and KeepUserEdit is set.
        /// </summary>
        public void ApplyXxjToDocument()
        {
            // Both identifiers come from the Selected* properties set by the caller, not from the
            // embedded control.
            var bLoad = WorkspaceAgent.LoadXxjIntoDoc(this.SelectedXxjIdent, this.SelectedJxtbIdent,
                this.KeepUserEdit, this.MatchedAtts);
            if (!bLoad)
            {
                return;
            }
            // ActiveCsToGc must run after LoadXxjIntoDoc, because it works on the freshly loaded
            // prices.
            if (this.KeepUserEdit)
            {
                WorkspaceAgent.ActiveCsToGc();
            }
        }

        #region 事件响应

        private void btnOK_Click(object sender, EventArgs e)
        {
            // OK is refused while the document file list is null or empty; Clear leaves it empty.
            if (this.XxjFilesInDoc == null || this.XxjFilesInDoc.Count == 0)
            {
                MessageBox.Show(string.Format("上次安排的价格文件不存在，不能执行此操作！"));
                return;
            }

            // The archive step runs before the document changes. DialogResult is OK even if the
            // load reported failure.
            this.xxjFilesControl.StartModiXxjArchive();
            // Runs whether or not the history checkbox is checked. This form reads only the
            // checkbox's Enabled state, in OnLoad.
            this.ApplyXxjToDocument();

            // With ShowDialog, setting DialogResult closes the form and returns OK to the caller.
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        #endregion

        #region 公共属性定义

        public XxjMatchedAtt MatchedAtts
        {
            get { return this.matchedAtts; }
            set { this.matchedAtts = value; }
        }

        /// <summary>
        /// Decides whether the user's price edits survive the swap. Callers set it; nothing in this
        /// form reads the radio buttons.
        /// </summary>
        public bool KeepUserEdit
        {
            get { return this._KeepUserEdit; }
            set { this._KeepUserEdit = value; }
        }

        #region 类内部私有属性

        /// <summary>
        /// 文档中价格文件信息
        /// </summary>
        private List<JgwjItem> XxjFilesInDoc
        {
            set { this.xxjFilesInDoc = value; }
            get { return this.xxjFilesInDoc; }
        }

        /// <summary>
        /// 文档中的机械台班
        /// </summary>
        private List<JgwjItem> JxtbFilesInDoc
        {
            set { this.jxtbFilesInDoc = value; }
            get { return this.jxtbFilesInDoc; }
        }

        private CljgHelper CljgHelper
        {
            set { this.cljgHelper = value; }
            get { return this.cljgHelper; }
        }

        #endregion

        #region 获取价格、机械台班文件信息

        /// <summary>
        /// 询价稿
        /// </summary>
        public long SelectedXxjIdent
        {
            set { this.i换入编号 = value; }
            get { return this.i换入编号; }
        }

        public string SelectedXxjName
        {
            set { this.s换入名称 = value; }
            get { return this.s换入名称; }
        }

        public long SelectedJxtbIdent
        {
            set { this.i换入套价 = value; }
            get { return this.i换入套价; }
        }

        #endregion

        #endregion

        #region 公共方法



        #endregion

        #region 类内部私有方法

        #region 重写函数

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #endregion

        /// <summary>
        /// Resets both lists to empty rather than null, which still makes OK refuse.
        /// </summary>
        public void Clear()
        {
            // Only the lists change. The embedded control keeps the JSON it already received until
            // InitXxjFilesControl runs again in OnLoad.
            XxjFilesInDoc = new List<JgwjItem>();
            JxtbFilesInDoc = new List<JgwjItem>();
        }

        /// <summary>
        /// Returns false after a failed constructor, since the checkbox was unchecked there.
        /// </summary>
        public bool IsEnableHistory()
        {
            // The checkbox is checked by default in the designer; otherwise the result reflects
            // the user's toggle.
            return cbEnableHistory.Checked;
        }

        #region 窗体设计器生成的代码

        private IContainer components;
        private GroupBox groupBox1;
        private Label label1;
        private RadioButton rdoNoKeep;
        private RadioButton rdoKeep;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private GroupBox gbHelp;
        /// <summary>
        /// Created with the components container, so Dispose releases it along with the container.
        /// </summary>
        public ImageList imgList1;
        private TextBox txtHelp;
        private CheckBox cbEnableHistory;
        /// <summary>
        /// The designer-created instance that the constructor hands out through its out parameter
        /// and that OK calls into.
        /// </summary>
        private XxjFilesControl xxjFilesControl;

        /// <summary>
        /// btnOK and btnCancel are also the AcceptButton and CancelButton, so Enter and Esc run the
        /// same Click handlers, including the empty-list check in btnOK_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.groupBox1 = new GroupBox();
            this.label1 = new Label();
            this.rdoNoKeep = new RadioButton();
            this.rdoKeep = new RadioButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.gbHelp = new GroupBox();
            this.txtHelp = new TextBox();
            this.imgList1 = new ImageList(this.components);
            this.cbEnableHistory = new CheckBox();
            this.xxjFilesControl = new XxjFilesControl();
            this.groupBox1.SuspendLayout();
            this.gbHelp.SuspendLayout();
            this.SuspendLayout();
            // 
            // xxjFilesControl
            // 
            this.xxjFilesControl.Location = new Point(12, 12);
            this.xxjFilesControl.Name = "xxjFilesControl";
            this.xxjFilesControl.Size = new Size(560, 280);
            this.xxjFilesControl.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.rdoNoKeep);
            this.groupBox1.Controls.Add(this.rdoKeep);
            this.groupBox1.Location = new Point(12, 298);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(560, 72);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "选项";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 22);
            this.label1.Name = "label1";
            this.label1.Size = new Size(113, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "换入价格文件时：";
            // 
            // rdoKeep
            // 
            this.rdoKeep.AutoSize = true;
            this.rdoKeep.Location = new Point(30, 44);
            this.rdoKeep.Name = "rdoKeep";
            this.rdoKeep.Size = new Size(150, 16);
            this.rdoKeep.TabIndex = 1;
            this.rdoKeep.Text = "保留用户修改的价格";
            this.rdoKeep.UseVisualStyleBackColor = true;
            // 
            // rdoNoKeep
            // 
            this.rdoNoKeep.AutoSize = true;
            this.rdoNoKeep.Checked = true;
            this.rdoNoKeep.Location = new Point(220, 44);
            this.rdoNoKeep.Name = "rdoNoKeep";
            this.rdoNoKeep.Size = new Size(160, 16);
            this.rdoNoKeep.TabIndex = 2;
            this.rdoNoKeep.TabStop = true;
            this.rdoNoKeep.Text = "不保留用户修改的价格";
            this.rdoNoKeep.UseVisualStyleBackColor = true;
            // 
            // gbHelp
            // 
            this.gbHelp.Controls.Add(this.txtHelp);
            this.gbHelp.Location = new Point(12, 376);
            this.gbHelp.Name = "gbHelp";
            this.gbHelp.Size = new Size(560, 80);
            this.gbHelp.TabIndex = 2;
            this.gbHelp.TabStop = false;
            this.gbHelp.Text = "说明";
            // 
            // txtHelp
            // 
            this.txtHelp.Dock = DockStyle.Fill;
            this.txtHelp.Multiline = true;
            this.txtHelp.Name = "txtHelp";
            this.txtHelp.ReadOnly = true;
            this.txtHelp.TabIndex = 0;
            // 
            // imgList1
            // 
            this.imgList1.ColorDepth = ColorDepth.Depth32Bit;
            this.imgList1.ImageSize = new Size(16, 16);
            this.imgList1.TransparentColor = Color.Transparent;
            // 
            // cbEnableHistory
            // 
            this.cbEnableHistory.AutoSize = true;
            this.cbEnableHistory.Checked = true;
            this.cbEnableHistory.CheckState = CheckState.Checked;
            this.cbEnableHistory.Location = new Point(12, 470);
            this.cbEnableHistory.Name = "cbEnableHistory";
            this.cbEnableHistory.Size = new Size(96, 16);
            this.cbEnableHistory.TabIndex = 3;
            this.cbEnableHistory.Text = "启用历史记录";
            this.cbEnableHistory.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(404, 466);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new Point(497, 466);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // ChangeYzgjXxjFrm
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(584, 501);
            this.Controls.Add(this.xxjFilesControl);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.gbHelp);
            this.Controls.Add(this.cbEnableHistory);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChangeYzgjXxjFrm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "更换价格文件";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.gbHelp.ResumeLayout(false);
            this.gbHelp.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}

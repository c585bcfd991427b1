namespace GcZjZbApp.AnalyzeReport.Forms
{
    partial class SetJzzForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnAutoCheck;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox Gczy;
        private System.Windows.Forms.ComboBox Jjms;
        private System.Windows.Forms.ComboBox Bzlx;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand1;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand2;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand3;
        public RaldaZa.UIControl.cxTreeListPlus tlErrorInfo;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn15_kongbai;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn7;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit chkSelect;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn5;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn6;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn8;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit rIbtnDelete;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit riNone;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit _XMMC_;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit CheckEditForZYXM;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.ToolStripButton toolStripButton3;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.TextBox Zbmb;
        private System.Windows.Forms.Label zbmbmc;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn3;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn4;
        public System.Windows.Forms.TreeView tvArea;
        private DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit ripcEditArea;
        private System.Windows.Forms.DateTimePicker BeginTime;
        private System.Windows.Forms.DateTimePicker EndTime;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Button button5;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn9;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand12;
        private DevExpress.XtraTreeList.Columns.TreeListBand Check;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand18;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand21;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand22;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand4;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand5;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand6;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand7;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand8;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnAutoCheck = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.Gczy = new System.Windows.Forms.ComboBox();
            this.Jjms = new System.Windows.Forms.ComboBox();
            this.Bzlx = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.treeListBand1 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand2 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand3 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand4 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand5 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand6 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand7 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand8 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand12 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand18 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand21 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand22 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.Check = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.tlErrorInfo = new RaldaZa.UIControl.cxTreeListPlus();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn3 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn4 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn5 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn6 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn7 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn8 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn9 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn15_kongbai = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.chkSelect = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.rIbtnDelete = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.riNone = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this._XMMC_ = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.CheckEditForZYXM = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.ripcEditArea = new DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.button5 = new System.Windows.Forms.Button();
            this.Zbmb = new System.Windows.Forms.TextBox();
            this.zbmbmc = new System.Windows.Forms.Label();
            this.tvArea = new System.Windows.Forms.TreeView();
            this.BeginTime = new System.Windows.Forms.DateTimePicker();
            this.EndTime = new System.Windows.Forms.DateTimePicker();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.textBox2 = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.tlErrorInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSelect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rIbtnDelete)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riNone)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._XMMC_)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CheckEditForZYXM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ripcEditArea)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton1,
            this.toolStripButton2,
            this.toolStripButton3});
            this.toolStrip1.Name = "toolStrip1";
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Click += new System.EventHandler(this.toolStripButton2_Click);
            // 
            // toolStripButton3
            // 
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Click += new System.EventHandler(this.toolStripButton3_Click);
            // 
            // tlErrorInfo
            // 
            this.tlErrorInfo.Bands.AddRange(new DevExpress.XtraTreeList.Columns.TreeListBand[] {
            this.Check,
            this.treeListBand1,
            this.treeListBand2,
            this.treeListBand3,
            this.treeListBand4,
            this.treeListBand5,
            this.treeListBand6,
            this.treeListBand7,
            this.treeListBand8,
            this.treeListBand12,
            this.treeListBand18,
            this.treeListBand21,
            this.treeListBand22});
            this.tlErrorInfo.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn1,
            this.treeListColumn2,
            this.treeListColumn3,
            this.treeListColumn4,
            this.treeListColumn5,
            this.treeListColumn6,
            this.treeListColumn7,
            this.treeListColumn8,
            this.treeListColumn9,
            this.treeListColumn15_kongbai});
            this.tlErrorInfo.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.chkSelect,
            this.rIbtnDelete,
            this.riNone,
            this._XMMC_,
            this.CheckEditForZYXM,
            this.ripcEditArea});
            this.tlErrorInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlErrorInfo.Name = "tlErrorInfo";
            // 
            // Check
            // 
            this.Check.Name = "Check";
            this.treeListBand1.Name = "treeListBand1";
            this.treeListBand2.Name = "treeListBand2";
            this.treeListBand3.Name = "treeListBand3";
            this.treeListBand4.Name = "treeListBand4";
            this.treeListBand5.Name = "treeListBand5";
            this.treeListBand6.Name = "treeListBand6";
            this.treeListBand7.Name = "treeListBand7";
            this.treeListBand8.Name = "treeListBand8";
            this.treeListBand12.Name = "treeListBand12";
            this.treeListBand18.Name = "treeListBand18";
            this.treeListBand21.Name = "treeListBand21";
            this.treeListBand22.Name = "treeListBand22";
            // 
            // columns
            // 
            this.treeListColumn1.Name = "treeListColumn1";
            this.treeListColumn1.Visible = true;
            this.treeListColumn2.Name = "treeListColumn2";
            this.treeListColumn2.Visible = true;
            this.treeListColumn3.Name = "treeListColumn3";
            this.treeListColumn3.Visible = true;
            this.treeListColumn4.Name = "treeListColumn4";
            this.treeListColumn5.Name = "treeListColumn5";
            this.treeListColumn5.Visible = true;
            this.treeListColumn6.Name = "treeListColumn6";
            this.treeListColumn6.Visible = true;
            this.treeListColumn7.Name = "treeListColumn7";
            this.treeListColumn7.Visible = true;
            this.treeListColumn8.Name = "treeListColumn8";
            this.treeListColumn8.Visible = true;
            this.treeListColumn9.Name = "treeListColumn9";
            this.treeListColumn9.ColumnEdit = this.ripcEditArea;
            this.treeListColumn9.Visible = true;
            this.treeListColumn15_kongbai.Name = "treeListColumn15_kongbai";
            this.treeListColumn15_kongbai.Visible = true;
            // 
            // chkSelect
            // 
            this.chkSelect.Name = "chkSelect";
            this.chkSelect.EditValueChanged += new System.EventHandler(this.chkSelect_EditValueChanged);
            this.rIbtnDelete.Name = "rIbtnDelete";
            this.riNone.Name = "riNone";
            this._XMMC_.Name = "_XMMC_";
            this.CheckEditForZYXM.Name = "CheckEditForZYXM";
            this.ripcEditArea.Name = "ripcEditArea";
            // 
            // tvArea
            // 
            this.tvArea.Name = "tvArea";
            this.tvArea.Visible = false;
            this.tvArea.DoubleClick += new System.EventHandler(this.tvArea_DoubleClick);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.Gczy);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.Jjms);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.Bzlx);
            this.panel1.Controls.Add(this.button2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Height = 36;
            this.panel1.Name = "panel1";
            this.label1.Location = new System.Drawing.Point(8, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(60, 18);
            this.Gczy.Location = new System.Drawing.Point(70, 7);
            this.Gczy.Name = "Gczy";
            this.Gczy.Size = new System.Drawing.Size(120, 20);
            this.label2.Location = new System.Drawing.Point(198, 10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(60, 18);
            this.Jjms.Location = new System.Drawing.Point(260, 7);
            this.Jjms.Name = "Jjms";
            this.Jjms.Size = new System.Drawing.Size(120, 20);
            this.label3.Location = new System.Drawing.Point(388, 10);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(60, 18);
            this.Bzlx.Location = new System.Drawing.Point(450, 7);
            this.Bzlx.Name = "Bzlx";
            this.Bzlx.Size = new System.Drawing.Size(120, 20);
            this.button2.Location = new System.Drawing.Point(580, 6);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.Zbmb);
            this.panel2.Controls.Add(this.zbmbmc);
            this.panel2.Controls.Add(this.label5);
            this.panel2.Controls.Add(this.BeginTime);
            this.panel2.Controls.Add(this.label6);
            this.panel2.Controls.Add(this.EndTime);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Height = 36;
            this.panel2.Name = "panel2";
            this.label4.Location = new System.Drawing.Point(8, 10);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(60, 18);
            this.Zbmb.Location = new System.Drawing.Point(70, 7);
            this.Zbmb.Name = "Zbmb";
            this.Zbmb.Size = new System.Drawing.Size(200, 21);
            this.Zbmb.Visible = false;
            this.zbmbmc.Location = new System.Drawing.Point(70, 10);
            this.zbmbmc.Name = "zbmbmc";
            this.zbmbmc.Size = new System.Drawing.Size(200, 18);
            this.label5.Location = new System.Drawing.Point(280, 10);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(60, 18);
            this.BeginTime.Location = new System.Drawing.Point(342, 7);
            this.BeginTime.Name = "BeginTime";
            this.BeginTime.Size = new System.Drawing.Size(120, 21);
            this.label6.Location = new System.Drawing.Point(470, 10);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(20, 18);
            this.EndTime.Location = new System.Drawing.Point(492, 7);
            this.EndTime.Name = "EndTime";
            this.EndTime.Size = new System.Drawing.Size(120, 21);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.tlErrorInfo);
            this.panel3.Controls.Add(this.tvArea);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Name = "panel3";
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.label8);
            this.panel4.Controls.Add(this.textBox1);
            this.panel4.Controls.Add(this.textBox2);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel4.Height = 30;
            this.panel4.Name = "panel4";
            this.label8.Location = new System.Drawing.Point(8, 8);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(60, 18);
            this.textBox1.Location = new System.Drawing.Point(70, 5);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(120, 21);
            this.textBox2.Location = new System.Drawing.Point(198, 5);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(120, 21);
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.button3);
            this.panel5.Controls.Add(this.button4);
            this.panel5.Controls.Add(this.button5);
            this.panel5.Controls.Add(this.button1);
            this.panel5.Controls.Add(this.btnAutoCheck);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel5.Height = 36;
            this.panel5.Name = "panel5";
            this.button3.Location = new System.Drawing.Point(8, 6);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(90, 23);
            this.button3.Click += new System.EventHandler(this.button3_Click);
            this.button4.Location = new System.Drawing.Point(104, 6);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(90, 23);
            this.button4.Click += new System.EventHandler(this.button4_Click);
            this.button5.Location = new System.Drawing.Point(200, 6);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(90, 23);
            this.button5.Click += new System.EventHandler(this.button5_Click);
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.Location = new System.Drawing.Point(600, 6);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.Click += new System.EventHandler(this.button1_Click);
            this.btnAutoCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAutoCheck.Location = new System.Drawing.Point(681, 6);
            this.btnAutoCheck.Name = "btnAutoCheck";
            this.btnAutoCheck.Size = new System.Drawing.Size(75, 23);
            this.btnAutoCheck.Click += new System.EventHandler(this.btnAutoCheck_Click);
            // 
            // SetJzzForm
            // 
            this.ClientSize = new System.Drawing.Size(764, 480);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel5);
            this.Name = "SetJzzForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.tlErrorInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSelect)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rIbtnDelete)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.riNone)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._XMMC_)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CheckEditForZYXM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ripcEditArea)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

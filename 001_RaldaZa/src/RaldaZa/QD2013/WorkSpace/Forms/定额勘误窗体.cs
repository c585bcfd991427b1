/*
 * Lets the user look over ration consumption for correction. Pressing 读取 fills the ration tree
 * (treeListDek) from the workspace's project. Picking a leaf row and pressing 修改 fills the edit
 * panel with that row's title line and its material and amount pairs. The constructor starts with
 * the info panel, tree and edit panel hidden and 修改 disabled. m_Workspace supplies the window
 * title, the file type check and the loader's source. Checkbox A writes a shared application
 * setting, and closing the window clears the tree's nodes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.WorkSpace.Units;
using RaldaZa.QD2013.WorkSpace.Properties;
using RaldaZa.Framework.UIBase;
using RaldaZa.Framework.UIBase.XtraForms;
using RaldaZa.UIControl;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using System.ComponentModel;
namespace RaldaZa.QD2013.WorkSpace.Forms
{
    public partial class 定额勘误窗体 : Form
    {
        private DekwHelper dekwHelper;
        public List<DekwItem> dekwItems;

        /// <summary>
        /// Read by the constructor for the window title and by ReadData for the file type and the
        /// loader, so both depend on it.
        /// </summary>
        private IDocumentWorkspace m_Workspace;

        private IContainer components;
        private Panel panelBottom;
        private Button btnModifi;
        private Button btnReload;
        private Button btnCancel;
        private Panel panelMain;
        private Panel panelInfo;
        private Panel panelMod;
        private GroupBox groupBoxLib;
        private cxTreeList treeListLib;
        private GroupBox groupBoxDek;
        private cxTreeList treeListDek;
        private TreeListColumn treeListColumn1;
        private TreeListColumn treeListColumn2;
        private TreeListColumn treeListColumn3;
        private CheckBox chkBxApproachA;
        private CheckBox chkBxApproachB;
        private CheckBox chkBxApproachC;
        private RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private RepositoryItemButtonEdit repositoryItemButtonEdit1;
        private TreeListColumn treeListColumn4;
        private TreeListColumn treeListColumn5;
        private TreeListColumn treeListColumn6;
        private TreeListColumn treeListColumn7;
        private TreeListColumn treeListColumn8;
        private TreeListColumn treeListColumn9;
        private TreeListColumn treeListColumn10;
        private TreeListColumn treeListColumn11;
        private Panel panelProgress;
        private ProgressBar progressBar;
        private Label labInfo;
        private TreeListColumn treeListColumn12;
        private RepositoryItemCheckEdit repositoryItemCheckEdit2;
        private TreeListColumn treeListColumn13;
        private RepositoryItemPictureEdit repositoryItemPictureEdit1;

        /// <summary>
        /// InitializeComponent runs first because every later step touches controls it creates.
        /// </summary>
        public 定额勘误窗体()
        {
            DoubleBuffered = true;
            InitializeComponent();


            // Makes the main application window the owner, so this window stays above it and
            // minimizes with it.
            this.Owner = Global.AppWorkspace;
          

            try
            {

                // Attached first inside the try, so the bold group style still applies when a
                // later step of the setup throws.
                this.treeListDek.NodeCellStyle += new DevExpress.XtraTreeList.GetCustomNodeCellStyleEventHandler(this.newTreeList1_NodeCellStyle);
                this.dekwHelper = new DekwHelper(m_Workspace);

                // Reads the workspace in the constructor; if it is unset this throws, and the
                // catch logs the error, leaving the rest of the setup undone.
                this.Text = m_Workspace.GetFriendlyName();
                // One chained assignment sets all four to false; the tree stays hidden and 修改
                // stays disabled until other code changes them.
                this.panelInfo.Visible = this.treeListDek.Visible = this.btnModifi.Enabled = this.panelMod.Visible = false;
            }
            catch (Exception ex)
            {
                // The error is only logged, so the window is still built and can be shown.
                MessageWorkFrm.WriteException(ex);
            }
        }

        /// <summary>
        /// Shows the reload button and a marquee progress bar, then binds the loader's rows to the
        /// tree; the path table comes from userControlPath. The bar and label are not reset here
        /// after loading.
        /// </summary>
        private void ReadData()
        {
            this.btnReload.Visible = this.progressBar.Visible = true;
            this.labInfo.Text = "正在加载数据....";
            // Package files skip loading the quota tree here.
            if (m_Workspace.ProjectInfomation.BmType != BmType.Package)
                this.treeListDek.SynchronizeDataSourceToTreeNodes(new DekLoaderProject(m_Workspace, this.userControlPath.GetPathDataTable()));

        }

        protected override void OnClosed(EventArgs e)
        {

            // Nodes are cleared only when a data source was bound, that is, after a load has run.
            if (this.treeListDek != null && this.treeListDek.DataSource != null)
            {
                this.treeListDek.ClearNodes();
            }

            base.OnClosed(e);
        }
        #region 窗体代码
        private void 定额勘误窗体_Load(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// userControlPath starts hidden in the designer, so list-based path choice appears only
        /// while this radio button is checked.
        /// </summary>
        private void rdBtnListSelect_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rdBtnListSelect.Checked == true)
            {
                this.userControlPath.Visible = true;
            }
            else
            {
                this.userControlPath.Visible = false;
            }
        }
        private void btnModifi_Click(object sender, EventArgs e)
        {
            TreeListNode rotNode = this.treeListDek.FocusedNode;

            // Only leaf nodes can be edited; parent nodes and an empty focus are ignored.
            if (rotNode == null || rotNode.Nodes.Count > 0)
            {
                return;
            }

            // The focused node's Tag must be a DataRow, or the cast throws. The title is built
            // from columns 2, 4 and 8; for example "A", "B" and "m3" give "A B        计量单位:m3".
            DataRow row = (DataRow)rotNode.Tag;
            this.txtTitle.Text = row[2] + " " + row[4] + "        计量单位:" + row[8];

            // Lets the user edit the amount column of dgList, which the designer makes read-only.
            this.dgList.Columns["num"].ReadOnly = false;

            // Clears the rows of the previously picked ration so they are not mixed with the new
            // ones.
            this.dataGridDek.Rows.Clear();

            // Column 11 holds comma-separated entries of colon-separated fields, e.g. "a:1,b:2"
            // adds two rows, each with two cells.
            foreach (string str in row[11].ToString().Split(','))
            {
                // An empty column 11 still gives one entry, so one row with an empty first cell is
                // added.
                this.dataGridDek.Rows.Add(str.Split(':'));
            }

            this.panelMod.Visible = true;
        }

        private void btnReload_Click(object sender, EventArgs e)
        {
            this.ReadData();
        }

        /// <summary>
        /// The checked state is copied into AppConfig, which any other code reading this setting
        /// shares.
        /// </summary>
        private void chkBxApproachA_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkBxApproachA.Checked)
            {
                AppConfig.Instance.WindowContent.ConsumeCorrectShow.IncludeFirstSecond.Enable = true;
                return;
            }
            AppConfig.Instance.WindowContent.ConsumeCorrectShow.IncludeFirstSecond.Enable = false;
        }

        /// <summary>
        /// btnCancel is also the form's CancelButton, so Esc takes this same path.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        private RadioButton rdBtnListSelect;
        private UserControlPath userControlPath;
        private TextBox txtTitle;
        private DataGridView dgList;
        private DataGridView dataGridDek;

        /// <summary>
        /// A ration with lines under it (a group) is drawn bold.
        /// </summary>
        private void newTreeList1_NodeCellStyle(object sender, DevExpress.XtraTreeList.GetCustomNodeCellStyleEventArgs e)
        {
            if (e.Node.HasChildren)
                e.Appearance.Font = new System.Drawing.Font(e.Appearance.Font, System.Drawing.FontStyle.Bold);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Controls added later to a parent are docked first. In panelMain, panelInfo takes the
        /// top, panelMod the bottom and groupBoxLib the left, and groupBoxDek fills what remains.
        /// On the form, panelBottom docks before panelMain fills. The Id and ParentId columns of
        /// treeListDek are never made visible.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.btnModifi = new System.Windows.Forms.Button();
            this.btnReload = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.panelMain = new System.Windows.Forms.Panel();
            this.panelInfo = new System.Windows.Forms.Panel();
            this.rdBtnListSelect = new System.Windows.Forms.RadioButton();
            this.userControlPath = new RaldaZa.QD2013.WorkSpace.Forms.UserControlPath();
            this.chkBxApproachA = new System.Windows.Forms.CheckBox();
            this.chkBxApproachB = new System.Windows.Forms.CheckBox();
            this.chkBxApproachC = new System.Windows.Forms.CheckBox();
            this.panelMod = new System.Windows.Forms.Panel();
            this.txtTitle = new System.Windows.Forms.TextBox();
            this.dataGridDek = new System.Windows.Forms.DataGridView();
            this.dgList = new System.Windows.Forms.DataGridView();
            this.groupBoxLib = new System.Windows.Forms.GroupBox();
            this.treeListLib = new RaldaZa.UIControl.cxTreeList();
            this.groupBoxDek = new System.Windows.Forms.GroupBox();
            this.treeListDek = new RaldaZa.UIControl.cxTreeList();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn3 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn4 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn5 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn6 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn7 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn8 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn9 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn10 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn11 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn12 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn13 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemCheckEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemButtonEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.repositoryItemPictureEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.panelProgress = new System.Windows.Forms.Panel();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.labInfo = new System.Windows.Forms.Label();
            this.panelBottom.SuspendLayout();
            this.panelMain.SuspendLayout();
            this.panelInfo.SuspendLayout();
            this.panelMod.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridDek)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgList)).BeginInit();
            this.groupBoxLib.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeListLib)).BeginInit();
            this.groupBoxDek.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeListDek)).BeginInit();
            this.panelProgress.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.btnModifi);
            this.panelBottom.Controls.Add(this.btnReload);
            this.panelBottom.Controls.Add(this.btnCancel);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(884, 44);
            // 
            // btnModifi
            // 
            this.btnModifi.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnModifi.Location = new System.Drawing.Point(584, 8);
            this.btnModifi.Name = "btnModifi";
            this.btnModifi.Size = new System.Drawing.Size(90, 28);
            this.btnModifi.Text = "修改";
            this.btnModifi.Click += new System.EventHandler(this.btnModifi_Click);
            // 
            // btnReload
            // 
            this.btnReload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReload.Location = new System.Drawing.Point(684, 8);
            this.btnReload.Name = "btnReload";
            this.btnReload.Size = new System.Drawing.Size(90, 28);
            this.btnReload.Text = "读取";
            this.btnReload.Click += new System.EventHandler(this.btnReload_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(784, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 28);
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.groupBoxDek);
            this.panelMain.Controls.Add(this.groupBoxLib);
            this.panelMain.Controls.Add(this.panelMod);
            this.panelMain.Controls.Add(this.panelInfo);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Name = "panelMain";
            // 
            // panelInfo
            // 
            this.panelInfo.Controls.Add(this.userControlPath);
            this.panelInfo.Controls.Add(this.rdBtnListSelect);
            this.panelInfo.Controls.Add(this.chkBxApproachC);
            this.panelInfo.Controls.Add(this.chkBxApproachB);
            this.panelInfo.Controls.Add(this.chkBxApproachA);
            this.panelInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelInfo.Name = "panelInfo";
            this.panelInfo.Size = new System.Drawing.Size(884, 90);
            // 
            // chkBxApproachA
            // 
            this.chkBxApproachA.AutoSize = true;
            this.chkBxApproachA.Location = new System.Drawing.Point(12, 10);
            this.chkBxApproachA.Name = "chkBxApproachA";
            this.chkBxApproachA.Text = "方案A：含一、二类调整";
            this.chkBxApproachA.CheckedChanged += new System.EventHandler(this.chkBxApproachA_CheckedChanged);
            // 
            // chkBxApproachB
            // 
            this.chkBxApproachB.AutoSize = true;
            this.chkBxApproachB.Location = new System.Drawing.Point(200, 10);
            this.chkBxApproachB.Name = "chkBxApproachB";
            this.chkBxApproachB.Text = "方案B";
            // 
            // chkBxApproachC
            // 
            this.chkBxApproachC.AutoSize = true;
            this.chkBxApproachC.Location = new System.Drawing.Point(300, 10);
            this.chkBxApproachC.Name = "chkBxApproachC";
            this.chkBxApproachC.Text = "方案C";
            // 
            // rdBtnListSelect
            // 
            this.rdBtnListSelect.AutoSize = true;
            this.rdBtnListSelect.Location = new System.Drawing.Point(12, 36);
            this.rdBtnListSelect.Name = "rdBtnListSelect";
            this.rdBtnListSelect.Text = "按列表选择";
            this.rdBtnListSelect.CheckedChanged += new System.EventHandler(this.rdBtnListSelect_CheckedChanged);
            // 
            // userControlPath
            // 
            this.userControlPath.Location = new System.Drawing.Point(120, 34);
            this.userControlPath.Name = "userControlPath";
            this.userControlPath.Size = new System.Drawing.Size(400, 52);
            this.userControlPath.Visible = false;
            // 
            // panelMod
            // 
            this.panelMod.Controls.Add(this.dataGridDek);
            this.panelMod.Controls.Add(this.dgList);
            this.panelMod.Controls.Add(this.txtTitle);
            this.panelMod.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelMod.Name = "panelMod";
            this.panelMod.Size = new System.Drawing.Size(884, 160);
            // 
            // txtTitle
            // 
            this.txtTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.ReadOnly = true;
            // 
            // dgList
            // 
            this.dgList.AllowUserToAddRows = false;
            this.dgList.Columns.Add("code", "材料编号");
            this.dgList.Columns.Add("num", "含量");
            this.dgList.Columns["code"].ReadOnly = true;
            this.dgList.Columns["num"].ReadOnly = true;
            this.dgList.Dock = System.Windows.Forms.DockStyle.Right;
            this.dgList.Name = "dgList";
            this.dgList.Size = new System.Drawing.Size(300, 138);
            // 
            // dataGridDek
            // 
            this.dataGridDek.AllowUserToAddRows = false;
            this.dataGridDek.Columns.Add("clbh", "材料编号");
            this.dataGridDek.Columns.Add("hl", "含量");
            this.dataGridDek.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridDek.Name = "dataGridDek";
            // 
            // groupBoxLib
            // 
            this.groupBoxLib.Controls.Add(this.treeListLib);
            this.groupBoxLib.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupBoxLib.Name = "groupBoxLib";
            this.groupBoxLib.Size = new System.Drawing.Size(340, 300);
            this.groupBoxLib.Text = "勘误文件";
            // 
            // treeListLib
            // 
            this.treeListLib.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn1,
            this.treeListColumn2,
            this.treeListColumn3});
            this.treeListLib.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeListLib.Name = "treeListLib";
            this.treeListLib.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1,
            this.repositoryItemButtonEdit1});
            this.treeListColumn1.Caption = "选择";
            this.treeListColumn1.Name = "treeListColumn1";
            this.treeListColumn1.ColumnEdit = this.repositoryItemCheckEdit1;
            this.treeListColumn1.Visible = true;
            this.treeListColumn1.VisibleIndex = 0;
            this.treeListColumn1.Width = 40;
            this.treeListColumn2.Caption = "勘误文件";
            this.treeListColumn2.Name = "treeListColumn2";
            this.treeListColumn2.Visible = true;
            this.treeListColumn2.VisibleIndex = 1;
            this.treeListColumn2.Width = 200;
            this.treeListColumn3.Caption = "发布日期";
            this.treeListColumn3.Name = "treeListColumn3";
            this.treeListColumn3.Visible = true;
            this.treeListColumn3.VisibleIndex = 2;
            this.treeListColumn3.Width = 90;
            // 
            // groupBoxDek
            // 
            this.groupBoxDek.Controls.Add(this.treeListDek);
            this.groupBoxDek.Controls.Add(this.panelProgress);
            this.groupBoxDek.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxDek.Name = "groupBoxDek";
            this.groupBoxDek.Text = "定额";
            // 
            // treeListDek
            // 
            this.treeListDek.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn4,
            this.treeListColumn5,
            this.treeListColumn6,
            this.treeListColumn7,
            this.treeListColumn8,
            this.treeListColumn9,
            this.treeListColumn10,
            this.treeListColumn11,
            this.treeListColumn12,
            this.treeListColumn13});
            this.treeListDek.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeListDek.Name = "treeListDek";
            this.treeListDek.OptionsBehavior.Editable = false;
            this.treeListDek.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit2,
            this.repositoryItemPictureEdit1});
            this.treeListColumn4.Caption = "Id";
            this.treeListColumn4.Name = "treeListColumn4";
            this.treeListColumn4.Width = 40;
            this.treeListColumn5.Caption = "ParentId";
            this.treeListColumn5.Name = "treeListColumn5";
            this.treeListColumn5.Width = 40;
            this.treeListColumn6.Caption = "编号";
            this.treeListColumn6.Name = "treeListColumn6";
            this.treeListColumn6.Visible = true;
            this.treeListColumn6.VisibleIndex = 0;
            this.treeListColumn6.Width = 90;
            this.treeListColumn7.Caption = "类别";
            this.treeListColumn7.Name = "treeListColumn7";
            this.treeListColumn7.Visible = true;
            this.treeListColumn7.VisibleIndex = 1;
            this.treeListColumn7.Width = 50;
            this.treeListColumn8.Caption = "名称";
            this.treeListColumn8.Name = "treeListColumn8";
            this.treeListColumn8.Visible = true;
            this.treeListColumn8.VisibleIndex = 2;
            this.treeListColumn8.Width = 200;
            this.treeListColumn9.Caption = "规格";
            this.treeListColumn9.Name = "treeListColumn9";
            this.treeListColumn9.Visible = true;
            this.treeListColumn9.VisibleIndex = 3;
            this.treeListColumn9.Width = 80;
            this.treeListColumn10.Caption = "数量";
            this.treeListColumn10.Name = "treeListColumn10";
            this.treeListColumn10.Visible = true;
            this.treeListColumn10.VisibleIndex = 4;
            this.treeListColumn10.Width = 70;
            this.treeListColumn11.Caption = "单价";
            this.treeListColumn11.Name = "treeListColumn11";
            this.treeListColumn11.Visible = true;
            this.treeListColumn11.VisibleIndex = 5;
            this.treeListColumn11.Width = 70;
            this.treeListColumn12.Caption = "单位";
            this.treeListColumn12.Name = "treeListColumn12";
            this.treeListColumn12.Visible = true;
            this.treeListColumn12.VisibleIndex = 6;
            this.treeListColumn12.Width = 50;
            this.treeListColumn13.Caption = "合价";
            this.treeListColumn13.Name = "treeListColumn13";
            this.treeListColumn13.Visible = true;
            this.treeListColumn13.VisibleIndex = 7;
            this.treeListColumn13.Width = 80;
            // 
            // panelProgress
            // 
            this.panelProgress.Controls.Add(this.progressBar);
            this.panelProgress.Controls.Add(this.labInfo);
            this.panelProgress.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelProgress.Name = "panelProgress";
            this.panelProgress.Size = new System.Drawing.Size(540, 26);
            // 
            // labInfo
            // 
            this.labInfo.AutoSize = true;
            this.labInfo.Location = new System.Drawing.Point(6, 6);
            this.labInfo.Name = "labInfo";
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(160, 4);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(300, 18);
            this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar.Visible = false;
            // 
            // 定额勘误窗体
            // 
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(884, 561);
            this.Controls.Add(this.panelMain);
            this.Controls.Add(this.panelBottom);
            this.Name = "定额勘误窗体";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "定额勘误";
            this.Load += new System.EventHandler(this.定额勘误窗体_Load);
            this.panelBottom.ResumeLayout(false);
            this.panelMain.ResumeLayout(false);
            this.panelInfo.ResumeLayout(false);
            this.panelInfo.PerformLayout();
            this.panelMod.ResumeLayout(false);
            this.panelMod.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridDek)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgList)).EndInit();
            this.groupBoxLib.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeListLib)).EndInit();
            this.groupBoxDek.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeListDek)).EndInit();
            this.panelProgress.ResumeLayout(false);
            this.panelProgress.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}

using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.DAFM;
using RaldaZa.QD2013.WorkSpace.Units;
using Res = Resources.Forms.Units.换算窗体.换算界面.换算界面;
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

        public 定额勘误窗体()
        {
            DoubleBuffered = true;
            InitializeComponent();


            this.Owner = AppMainForm.Instance;
          

            try
            {

                this.treeListDek.NodeCellStyle += new DevExpress.XtraTreeList.GetCustomNodeCellStyleEventHandler(this.newTreeList1_NodeCellStyle);
                this.dekwHelper = new DekwHelper();

                // Reads the workspace in the constructor; if it is unset this throws, and the
                // catch logs the error, leaving the rest of the setup undone.
                this.Text = m_Workspace.Explorer.Detail.ActiveFile.Text;
                this.panelInfo.Visible = this.treeListDek.Visible = this.btnModifi.Enabled = this.panelMod.Visible = false;
            }
            catch (Exception ex)
            {
                MessageWorkFrm.WriteException(ex);
            }
        }

        private void ReadData()
        {
            this.btnReload.Visible = this.progressBar.Visible = true;
            this.labInfo.Text = "正在加载数据....";
            // Package files skip loading the quota tree here.
            if (m_Workspace.ProjectInfo.BmType != BmType.Package)
                this.treeListDek.SynchronizeDataSourceToTreeNodes(new DekLoaderProject(m_Workspace, this.userControlPath.GetPathDataTable()));

        }

        protected override void OnClosed(EventArgs e)
        {

            if (this.treeListDek != null && this.treeListDek.DataSource != null)
            {
                this.treeListDek.Clear();
            }

            base.OnClosed(e);
        }
        #region 窗体代码
        private void 定额勘误窗体_Load(object sender, EventArgs e)
        {
        }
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

            DataRow row = (DataRow)rotNode.Tag;
            this.txtTitle.Text = row[2] + " " + row[4] + "        计量单位:" + row[8];

            this.dgList.Columns["num"].ReadOnly = false;

            this.dataGridDek.Rows.Clear();

            // Column 11 holds comma-separated entries of colon-separated fields, e.g. "a:1,b:2"
            // adds two rows, each with two cells.
            foreach (string str in row[11].ToString().Split(','))
            {
                this.dataGridDek.Rows.Add(str.Split(':'));
            }

            this.panelMod.Visible = true;
        }

        private void btnReload_Click(object sender, EventArgs e)
        {
            this.ReadData();
        }

        private void chkBxApproachA_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkBxApproachA.Checked)
            {
                AppConfig.Instance.WindowContent.ConsumeCorrectShow.IncludeFirstSecond.Enable = true;
                return;
            }
            AppConfig.Instance.WindowContent.ConsumeCorrectShow.IncludeFirstSecond.Enable = false;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion
    }
}

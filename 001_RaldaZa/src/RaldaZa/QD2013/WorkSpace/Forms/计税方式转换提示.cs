/*
 * Shows the active project's material summary and its tax mode before a tax-mode conversion. The
 * constructor checks the file type and the file status first. Packages and converted files that
 * failed their check get only an error message. Every other project or engineering file is loaded
 * by LoadDataHLItem: it reads the consumption lines, the material summary and the tax mode, ticks
 * the matching read-only radio button and binds the summary to treeListClList. The OK and Exit
 * buttons carry DialogResult OK and Cancel, so ShowDialog returns one of these.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.WorkSpace.Properties;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.Framework.UIBase;
using RaldaZa.Framework.UIBase.XtraForms;
using RaldaZa.QD2013.Model.工具类.ClHz;
using RaldaZa.UIControl;

namespace RaldaZa.QD2013.WorkSpace.Forms
{
    public partial class 计税方式转换提示 : Form
    {
        /// <summary>
        /// 需要导入的汇总数据
        /// </summary>
        private IEnumerable<HLItem> _collection;
        /// <summary>
        /// 人材机汇总数据
        /// </summary>
        private List<ClHzItem> _loader;

        /// <summary>
        /// Copied from the document when data is loaded. A value other than yb or jy leaves both
        /// radio buttons unticked.
        /// </summary>
        private GcPayTaxMode _payTaxMode;

        private IContainer components;
        private Panel panelTop;
        private Panel panelMain;
        private Panel panelBottom;
        /// <summary>
        /// A public field, so code holding the form can reach the tree and its bound summary.
        /// </summary>
        public cxTreeList treeListClList;
        private TreeListColumn treeListColumn1;
        private RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private RepositoryItemTextEdit repositoryItemTextEdit1;
        private TreeListColumn treeListColumn2;
        private TreeListColumn treeListColumn3;
        private TreeListColumn treeListColumn4;
        private TreeListColumn treeListColumn5;
        private TreeListColumn treeListColumn6;
        private TreeListColumn treeListColumn7;
        private TreeListColumn treeListColumn8;
        private TreeListColumn treeListColumn9;
        private TreeListColumn treeListColumn10;
        private TreeListColumn treeListColumn11;
        private TreeListColumn treeListColumn12;
        private TreeListColumn treeListColumn13;
        private TreeListColumn treeListColumn14;
        private RepositoryItemComboBox repositoryItemComboBox1;
        private TreeListColumn treeListColumn15;
        private RepositoryItemComboBox repositoryItemComboBox2;
        private RepositoryItemDateEdit repositoryItemDateEdit1;
        private Button buttonOk;
        private Button buttonExit;
        private Label label1;
        private RadioButton radioButton1;
        private RadioButton radioButton2;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem toolStripMenuItem2;
        private ToolStripMenuItem toolStripMenuItem3;
        private ToolStripMenuItem toolStripMenuItem4;
        private TreeListColumn treeListColumn16;
        private TreeListBand treeListBand1;
        private TreeListBand treeListBand2;
        private TreeListBand treeListBand3;
        private TreeListBand treeListBand4;
        private TreeListBand treeListBand5;
        private TreeListBand treeListBand6;
        private TreeListBand treeListBand7;
        private TreeListBand treeListBand8;
        private TreeListBand treeListBand9;
        private TreeListBand treeListBand10;
        private TreeListBand treeListBand11;
        private TreeListBand treeListBand12;
        private TreeListBand treeListBand13;
        private TreeListBand treeListBand14;
        private TreeListBand treeListBand15;
        private TreeListBand treeListBand16;
        private TreeListBand treeListBand17;
        private TreeListBand treeListBand18;
        private TreeListBand treeListBand19;
        private CheckBox checkBox1;

       /// <summary>
       /// InitializeComponent must come first, because LoadDataHLItem writes to the radio buttons
       /// and the tree. A BmType other than the three listed matches no case, so it gets no message
       /// and no data.
       /// </summary>
       public  计税方式转换提示()
        {
            DoubleBuffered = true;
            InitializeComponent();
            // The active workspace is taken from the provider when the form is constructed.
            IDocumentWorkspace m_Workspace = Global.AppWorkspace.ActiveDocumentWorkspace;


            //判断文件类型
            switch (m_Workspace.ProjectInfomation.BmType)
            {
                // Packages get only an error message; the form is still constructed but no data is
                // loaded.
                case BmType.Package:
                    {

                        MessageWorkFrm.ShowMessageFrom("预算包请在计税方式转换提示修改", MessageState.Error);
                        break;
                    }
                case BmType.Project:
                case BmType.Engineering:
                    {

                        //判断文件状态
                        switch (m_Workspace.ProjectInfomation.FileStatus)
                        {
                            case GCFileState.ConvertNewPackage:
                            case GCFileState.ConvertNewTextError:
                                {
                                    // Converted files that failed their check are blocked with an
                                    // error; their data is not loaded.
                                    MessageWorkFrm.ShowMessageFrom("转换结果未通过检查，不能进行相关操作！", MessageState.Error);
                                    break;
                                }
                            // Every file status other than the two converted-error states loads
                            // the data and sets the Exit button's image.
                            default:
                                {
                                    //读取
                                    this.LoadDataHLItem();

                                    // The image is set only on this path; with ImageAlign
                                    // MiddleLeft it sits left of the text.
                                    this.buttonExit.Image = Properties.Resources.Close_32x32;
                                    break;
                                }
                        }
                        break;
                    }
            }
        }


        #region 显示窗体
        private void btnShowForm_Click(object sender, EventArgs e)
        {

        }

        #endregion

        /// <summary>
        /// Reads the active project's consumption lines and their material summary (as the material summary page sums
        /// them, in material-code order) and lists the summary; the radio buttons show the project's tax mode.
        /// </summary>
        private void LoadDataHLItem()
        {
            // Reads the active document again through Global, the same source the constructor
            // used.
            Document document = Global.AppWorkspace.ActiveDocumentWorkspace.Document;
            // Kept in _collection; only the summary list below is bound to the tree.
            this._collection = document.GetHlItems(false);
            this._loader = ClHzUtils.GetClhzList(document);
            this._payTaxMode = document.PayTaxMode;
            // Both flags come from the same mode, so at most one button is ticked. The designer
            // disables both buttons, so they only display the mode.
            this.radioButton1.Checked = this._payTaxMode == GcPayTaxMode.yb;
            this.radioButton2.Checked = this._payTaxMode == GcPayTaxMode.jy;
            // Columns 1–8 read the BH, MC, GG, DW, SL, DJ, HJ and Shuil properties of each
            // ClHzItem and cannot be edited. Columns 9–16 have no field name and are not visible.
            this.treeListClList.DataSource = this._loader;
        }

        /// <summary>
        /// contextMenuStrip1 was created with this.components, so disposing the container releases
        /// it too.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// panelTop is added last, so it docks first at the top; panelBottom takes the bottom and
        /// panelMain fills the rest. AcceptButton and CancelButton make Enter return OK and Esc
        /// return Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelTop = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.panelMain = new System.Windows.Forms.Panel();
            this.treeListClList = new RaldaZa.UIControl.cxTreeList();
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
            this.treeListColumn14 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn15 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn16 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListBand1 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand2 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand3 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand4 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand5 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand6 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand7 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand8 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand9 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand10 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand11 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand12 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand13 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand14 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand15 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand16 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand17 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand18 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand19 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemComboBox2 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemDateEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonExit = new System.Windows.Forms.Button();
            this.panelTop.SuspendLayout();
            this.panelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeListClList)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.panelBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.checkBox1);
            this.panelTop.Controls.Add(this.radioButton2);
            this.panelTop.Controls.Add(this.radioButton1);
            this.panelTop.Controls.Add(this.label1);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(784, 36);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Text = "工程计税方式：";
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Enabled = false;
            this.radioButton1.Location = new System.Drawing.Point(110, 10);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Text = "一般计税";
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Enabled = false;
            this.radioButton2.Location = new System.Drawing.Point(200, 10);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Text = "简易计税";
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(300, 10);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Text = "不再提示";
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.treeListClList);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Name = "panelMain";
            // 
            // treeListClList
            // 
            this.treeListClList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn1,
            this.treeListColumn2,
            this.treeListColumn3,
            this.treeListColumn4,
            this.treeListColumn5,
            this.treeListColumn6,
            this.treeListColumn7,
            this.treeListColumn8,
            this.treeListColumn9,
            this.treeListColumn10,
            this.treeListColumn11,
            this.treeListColumn12,
            this.treeListColumn13,
            this.treeListColumn14,
            this.treeListColumn15,
            this.treeListColumn16});
            this.treeListClList.ContextMenuStrip = this.contextMenuStrip1;
            this.treeListClList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeListClList.Name = "treeListClList";
            this.treeListClList.OptionsView.ShowIndicator = false;
            this.treeListClList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1,
            this.repositoryItemTextEdit1,
            this.repositoryItemComboBox1,
            this.repositoryItemComboBox2,
            this.repositoryItemDateEdit1});
            this.treeListColumn1.Caption = "编码";
            this.treeListColumn1.FieldName = "BH";
            this.treeListColumn1.Name = "treeListColumn1";
            this.treeListColumn1.OptionsColumn.AllowEdit = false;
            this.treeListColumn1.Visible = true;
            this.treeListColumn1.VisibleIndex = 0;
            this.treeListColumn1.Width = 90;
            this.treeListColumn2.Caption = "名称";
            this.treeListColumn2.FieldName = "MC";
            this.treeListColumn2.Name = "treeListColumn2";
            this.treeListColumn2.OptionsColumn.AllowEdit = false;
            this.treeListColumn2.Visible = true;
            this.treeListColumn2.VisibleIndex = 1;
            this.treeListColumn2.Width = 140;
            this.treeListColumn3.Caption = "规格";
            this.treeListColumn3.FieldName = "GG";
            this.treeListColumn3.Name = "treeListColumn3";
            this.treeListColumn3.OptionsColumn.AllowEdit = false;
            this.treeListColumn3.Visible = true;
            this.treeListColumn3.VisibleIndex = 2;
            this.treeListColumn3.Width = 90;
            this.treeListColumn4.Caption = "单位";
            this.treeListColumn4.FieldName = "DW";
            this.treeListColumn4.Name = "treeListColumn4";
            this.treeListColumn4.OptionsColumn.AllowEdit = false;
            this.treeListColumn4.Visible = true;
            this.treeListColumn4.VisibleIndex = 3;
            this.treeListColumn4.Width = 45;
            this.treeListColumn5.Caption = "数量";
            this.treeListColumn5.FieldName = "SL";
            this.treeListColumn5.Name = "treeListColumn5";
            this.treeListColumn5.OptionsColumn.AllowEdit = false;
            this.treeListColumn5.Visible = true;
            this.treeListColumn5.VisibleIndex = 4;
            this.treeListColumn5.Width = 70;
            this.treeListColumn6.Caption = "单价";
            this.treeListColumn6.FieldName = "DJ";
            this.treeListColumn6.Name = "treeListColumn6";
            this.treeListColumn6.OptionsColumn.AllowEdit = false;
            this.treeListColumn6.Visible = true;
            this.treeListColumn6.VisibleIndex = 5;
            this.treeListColumn6.Width = 70;
            this.treeListColumn7.Caption = "合价";
            this.treeListColumn7.FieldName = "HJ";
            this.treeListColumn7.Name = "treeListColumn7";
            this.treeListColumn7.OptionsColumn.AllowEdit = false;
            this.treeListColumn7.Visible = true;
            this.treeListColumn7.VisibleIndex = 6;
            this.treeListColumn7.Width = 80;
            this.treeListColumn8.Caption = "税率(%)";
            this.treeListColumn8.FieldName = "Shuil";
            this.treeListColumn8.Name = "treeListColumn8";
            this.treeListColumn8.OptionsColumn.AllowEdit = false;
            this.treeListColumn8.Visible = true;
            this.treeListColumn8.VisibleIndex = 7;
            this.treeListColumn8.Width = 60;
            this.treeListColumn9.Name = "treeListColumn9";
            this.treeListColumn10.Name = "treeListColumn10";
            this.treeListColumn11.Name = "treeListColumn11";
            this.treeListColumn12.Name = "treeListColumn12";
            this.treeListColumn13.Name = "treeListColumn13";
            this.treeListColumn14.Name = "treeListColumn14";
            this.treeListColumn15.Name = "treeListColumn15";
            this.treeListColumn16.Name = "treeListColumn16";
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.toolStripMenuItem2,
            this.toolStripMenuItem3,
            this.toolStripMenuItem4});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.buttonExit);
            this.panelBottom.Controls.Add(this.buttonOk);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(784, 44);
            // 
            // buttonOk
            // 
            this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOk.Location = new System.Drawing.Point(580, 8);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(90, 28);
            this.buttonOk.Text = "确定";
            // 
            // buttonExit
            // 
            this.buttonExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonExit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonExit.Location = new System.Drawing.Point(680, 8);
            this.buttonExit.Name = "buttonExit";
            this.buttonExit.Size = new System.Drawing.Size(90, 28);
            this.buttonExit.Text = "退出";
            // 
            // 计税方式转换提示
            // 
            this.AcceptButton = this.buttonOk;
            this.CancelButton = this.buttonExit;
            this.ClientSize = new System.Drawing.Size(784, 461);
            this.Controls.Add(this.panelMain);
            this.Controls.Add(this.panelBottom);
            this.Controls.Add(this.panelTop);
            this.Name = "计税方式转换提示";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "计税方式转换提示";
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.panelMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeListClList)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.panelBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }   

}

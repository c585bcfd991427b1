using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using RaldaZa.UIControl;

namespace RaldaZa.QD2013.WorkSpace.业绩备案
{
    partial class 导出业绩备案导则窗体
    {
        /// <summary>
        /// The controls the view's code uses: the overview catalog tree on the left, the project
        /// information list and the area popup on the right, and the buttons below.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel1 = new Panel();
            this.panel2 = new Panel();
            this.button1 = new Button();
            this.button2 = new Button();
            this.button3 = new Button();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.ultraSplitter1 = new cxSplitter();
            this.tvOverviewDirectory = new TreeView();
            this.tvProjectInfos = new cxTreeList();
            this.treeListColumn1 = new TreeListColumn();
            this.treeListColumn2 = new TreeListColumn();
            this.treeListColumn3 = new TreeListColumn();
            this.spanEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.popupCtlArea = new PopupContainerControl();
            this.tvArea = new TreeView();
            ((System.ComponentModel.ISupportInitialize)(this.tvProjectInfos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spanEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupCtlArea)).BeginInit();
            this.popupCtlArea.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // tvOverviewDirectory
            this.tvOverviewDirectory.Dock = DockStyle.Left;
            this.tvOverviewDirectory.HideSelection = false;
            this.tvOverviewDirectory.Name = "tvOverviewDirectory";
            this.tvOverviewDirectory.Width = 240;
            this.tvOverviewDirectory.AfterSelect += new TreeViewEventHandler(this.tvOverviewDirectory_AfterSelect);
            // ultraSplitter1
            this.ultraSplitter1.Dock = DockStyle.Left;
            this.ultraSplitter1.Name = "ultraSplitter1";
            // tvArea
            this.tvArea.Dock = DockStyle.Fill;
            this.tvArea.Name = "tvArea";
            this.tvArea.DoubleClick += new System.EventHandler(this.tvArea_DoubleClick);
            // popupCtlArea
            this.popupCtlArea.Controls.Add(this.tvArea);
            this.popupCtlArea.Name = "popupCtlArea";
            this.popupCtlArea.Size = new System.Drawing.Size(260, 300);
            // spanEdit1
            this.spanEdit1.Name = "spanEdit1";
            this.spanEdit1.PopupControl = this.popupCtlArea;
            // repositoryItemTextEdit1
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // treeListColumn1..3
            this.treeListColumn1.Caption = "名称";
            this.treeListColumn1.FieldName = "MC";
            this.treeListColumn1.Name = "treeListColumn1";
            this.treeListColumn1.Visible = true;
            this.treeListColumn1.VisibleIndex = 0;
            this.treeListColumn2.Caption = "内容";
            this.treeListColumn2.FieldName = "Value1";
            this.treeListColumn2.Name = "treeListColumn2";
            this.treeListColumn2.Visible = true;
            this.treeListColumn2.VisibleIndex = 1;
            this.treeListColumn3.Caption = "备注";
            this.treeListColumn3.FieldName = "BZ";
            this.treeListColumn3.Name = "treeListColumn3";
            this.treeListColumn3.Visible = true;
            this.treeListColumn3.VisibleIndex = 2;
            // tvProjectInfos
            this.tvProjectInfos.Columns.AddRange(new TreeListColumn[] { this.treeListColumn1, this.treeListColumn2, this.treeListColumn3 });
            this.tvProjectInfos.Dock = DockStyle.Fill;
            this.tvProjectInfos.Name = "tvProjectInfos";
            this.tvProjectInfos.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { this.spanEdit1, this.repositoryItemTextEdit1 });
            this.tvProjectInfos.CustomNodeCellEdit += new GetCustomNodeCellEditEventHandler(this.tvProjectInfos_CustomNodeCellEdit);
            this.tvProjectInfos.CustomDrawNodeIndicator += new CustomDrawNodeIndicatorEventHandler(this.tvProjectInfos_CustomDrawNodeIndicator);
            // panel1: the trees
            this.panel1.Controls.Add(this.tvProjectInfos);
            this.panel1.Controls.Add(this.ultraSplitter1);
            this.panel1.Controls.Add(this.tvOverviewDirectory);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Name = "panel1";
            // labels and buttons (panel2)
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 8);
            this.label1.Name = "label1";
            this.label1.Text = "说明：";
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 26);
            this.label2.Name = "label2";
            this.label2.Text = "1. 选择左侧工程分类，查看对应单位工程；";
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 44);
            this.label3.Name = "label3";
            this.label3.Text = "2. 导出前先计算工程；";
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(8, 62);
            this.label4.Name = "label4";
            this.label4.Text = "3. 导出文件放在工程的预留文件\\业绩备案表中。";
            this.button1.Name = "button1";
            this.button1.Text = "刷新";
            this.button1.Location = new System.Drawing.Point(400, 20);
            this.button2.Name = "button2";
            this.button2.Text = "导出";
            this.button2.Location = new System.Drawing.Point(490, 20);
            this.button2.Click += new System.EventHandler(this.button2_Click);
            this.button3.Name = "button3";
            this.button3.Text = "关闭";
            this.button3.Location = new System.Drawing.Point(580, 20);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.button1);
            this.panel2.Controls.Add(this.button2);
            this.panel2.Controls.Add(this.button3);
            this.panel2.Dock = DockStyle.Bottom;
            this.panel2.Height = 84;
            this.panel2.Name = "panel2";
            // the view
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.popupCtlArea);
            this.Name = "导出业绩备案导则窗体";
            this.Size = new System.Drawing.Size(800, 500);
            ((System.ComponentModel.ISupportInitialize)(this.tvProjectInfos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spanEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupCtlArea)).EndInit();
            this.popupCtlArea.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using RaldaZa.QD2013.Base;
using RaldaZa.QD2013.ProjectManager;
using DevExpress.Utils;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;

namespace RaldaZa.QD2013.WorkSpace.Controls
{
    public class 选择模版新建控件 : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraTreeList.TreeList ProjectTreeList;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colBS;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colName;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colJjlx;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn4;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colLastWriteTime;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn6;
        private System.Windows.Forms.Panel panel1;
        public System.Windows.Forms.TextBox txbName;
        private System.Windows.Forms.Label lblProjectName;
        private System.Windows.Forms.TextBox tbProjectBh;
        private System.Windows.Forms.Label lbProjectBh;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox gbXx;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cbbJsfs;
        private System.Windows.Forms.ComboBox cbbJjms;
        private System.Windows.Forms.ComboBox cbbMb;

        public 选择模版新建控件()
        {
            InitializeComponent();
        }

        private void Init()
        {
            this.txbName.Text = DateTime.Now.ToString("yyyy-MM-dd") + "-";
            this.ProjectTreeList.BestFitColumns(true);

            this.cbbMb.Text = "默认";
            this.cbbJsfs.Text = "审查纯综合";
            this.cbbJjms.Text = "一般计税";
            this.colLastWriteTime.VisibleIndex = 0;
            this.ProjectTreeList.ExpandAll();
#if NB2008
            this.cbbMb.SelectedIndex = 1;
#endif
        }

        private IEnumerable<ProjectInfo> GetData()
        {
            List<ProjectInfo> ret = new List<ProjectInfo>();
            ret.Add(new ProjectInfo());
            ret[0].FileName = "2008清单sss";
            ret[0].Bs = "ss";
            ret[0].DocPath = @"H:\2008工程模板\2008清单造价.qdp";
            ret[0].LastModifyTime = DateTime.Now;
            ret[0].Jjlx = "31";
            ret.Add(new ProjectInfo());

            return ret;
        }

        private void DoBuildGcFiles()
        {
            if (this.ProjectTreeList.FocusedNode == null || this.ProjectTreeList.FocusedNode.Level < 2)
            {
                return;
            }
            var projectPath = this.ProjectTreeList.GetFocusedRowCellValue(this.treeListColumn6) as string;
            PRojectManagerutil.BuildFile(projectPath, new BuildFileOptions("400", "sb", this.cbbJjms.Text, this.cbbJsfs.Text));
        }

        public void RefreshData()
        {
            List<ProjectInfo> ret = PRojectManagerutil.GetProjectInfosByPath(ConfigurationUtil.Qd2010Path + @"\Project\");

            this.ProjectTreeList.BeginInvoke(new Action(delegate
            {
                this.ProjectTreeList.BeginUpdate();
                WorkspaceUtils.DataLoadHandler(this.ProjectTreeList, ret);
                this.ProjectTreeList.EndUpdate();

                this.ProjectTreeList.BestFitColumns(true);
                this.ProjectTreeList.FocusedNode = this.ProjectTreeList.Nodes.LastNode;
            }
                ));
        }

        public string SelectedPrjPath
        {
            get
            {
                string ret = "";
                if (!(this.ProjectTreeList.FocusedNode == null || this.ProjectTreeList.FocusedNode.Level != 2))
                    ret = this.ProjectTreeList.GetFocusedRowCellValue(this.treeListColumn6) as string;
                return ret;
            }
        }

        public string SelectedPrjBh
        {
            get
            {
                string ret = "";
                if (!(this.ProjectTreeList.FocusedNode == null || this.ProjectTreeList.FocusedNode.Level != 2))
                    ret = this.ProjectTreeList.GetFocusedRowCellValue(this.colBS) as string;
                return ret;
            }
        }

        public string PrjName
        {
            get { return this.txbName.Text; }
        }

        public string PrjBh
        {
            get { return this.tbProjectBh.Text; }
        }

        private void ProjectTreeList_NodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e)
        {
            if (e.Node.Level < 2)
            {
                e.Appearance.BackColor = Color.LightCyan;
                e.Appearance.Options.UseBackColor = true;
            }
        }

        private void cbbXx_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.ProjectTreeList = new DevExpress.XtraTreeList.TreeList();
            this.colBS = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colJjlx = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn4 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colLastWriteTime = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn6 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txbName = new System.Windows.Forms.TextBox();
            this.lblProjectName = new System.Windows.Forms.Label();
            this.tbProjectBh = new System.Windows.Forms.TextBox();
            this.lbProjectBh = new System.Windows.Forms.Label();
            this.gbXx = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cbbMb = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cbbJsfs = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cbbJjms = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.ProjectTreeList)).BeginInit();
            this.panel1.SuspendLayout();
            this.gbXx.SuspendLayout();
            this.SuspendLayout();
            //
            // ProjectTreeList
            //
            this.ProjectTreeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.colBS,
            this.colName,
            this.colJjlx,
            this.treeListColumn4,
            this.colLastWriteTime,
            this.treeListColumn6});
            this.ProjectTreeList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ProjectTreeList.Location = new System.Drawing.Point(0, 0);
            this.ProjectTreeList.Name = "ProjectTreeList";
            this.ProjectTreeList.OptionsBehavior.Editable = false;
            this.ProjectTreeList.Size = new System.Drawing.Size(600, 290);
            this.ProjectTreeList.TabIndex = 0;
            this.ProjectTreeList.NodeCellStyle += new DevExpress.XtraTreeList.GetCustomNodeCellStyleEventHandler(this.ProjectTreeList_NodeCellStyle);
            //
            // colBS
            //
            this.colBS.Caption = "编号";
            this.colBS.FieldName = "Bs";
            this.colBS.Name = "colBS";
            this.colBS.Visible = true;
            this.colBS.VisibleIndex = 0;
            //
            // colName
            //
            this.colName.Caption = "名称";
            this.colName.FieldName = "FileName";
            this.colName.Name = "colName";
            this.colName.Visible = true;
            this.colName.VisibleIndex = 1;
            //
            // colJjlx
            //
            this.colJjlx.Caption = "计价类型";
            this.colJjlx.FieldName = "Jjlx";
            this.colJjlx.Name = "colJjlx";
            this.colJjlx.Visible = true;
            this.colJjlx.VisibleIndex = 2;
            //
            // treeListColumn4
            //
            this.treeListColumn4.Caption = "treeListColumn4";
            this.treeListColumn4.Name = "treeListColumn4";
            //
            // colLastWriteTime
            //
            this.colLastWriteTime.Caption = "修改时间";
            this.colLastWriteTime.FieldName = "LastModifyTime";
            this.colLastWriteTime.Name = "colLastWriteTime";
            this.colLastWriteTime.Visible = true;
            this.colLastWriteTime.VisibleIndex = 3;
            //
            // treeListColumn6
            //
            this.treeListColumn6.Caption = "路径";
            this.treeListColumn6.FieldName = "DocPath";
            this.treeListColumn6.Name = "treeListColumn6";
            //
            // panel1
            //
            this.panel1.Controls.Add(this.gbXx);
            this.panel1.Controls.Add(this.tbProjectBh);
            this.panel1.Controls.Add(this.lbProjectBh);
            this.panel1.Controls.Add(this.txbName);
            this.panel1.Controls.Add(this.lblProjectName);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 290);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(600, 130);
            this.panel1.TabIndex = 1;
            //
            // lblProjectName
            //
            this.lblProjectName.AutoSize = true;
            this.lblProjectName.Location = new System.Drawing.Point(8, 12);
            this.lblProjectName.Name = "lblProjectName";
            this.lblProjectName.Size = new System.Drawing.Size(65, 12);
            this.lblProjectName.TabIndex = 0;
            this.lblProjectName.Text = "工程名称：";
            //
            // txbName
            //
            this.txbName.Location = new System.Drawing.Point(80, 8);
            this.txbName.Name = "txbName";
            this.txbName.Size = new System.Drawing.Size(200, 21);
            this.txbName.TabIndex = 1;
            //
            // lbProjectBh
            //
            this.lbProjectBh.AutoSize = true;
            this.lbProjectBh.Location = new System.Drawing.Point(300, 12);
            this.lbProjectBh.Name = "lbProjectBh";
            this.lbProjectBh.Size = new System.Drawing.Size(65, 12);
            this.lbProjectBh.TabIndex = 2;
            this.lbProjectBh.Text = "工程编号：";
            //
            // tbProjectBh
            //
            this.tbProjectBh.Location = new System.Drawing.Point(372, 8);
            this.tbProjectBh.Name = "tbProjectBh";
            this.tbProjectBh.Size = new System.Drawing.Size(200, 21);
            this.tbProjectBh.TabIndex = 3;
            //
            // gbXx
            //
            this.gbXx.Controls.Add(this.label1);
            this.gbXx.Controls.Add(this.cbbMb);
            this.gbXx.Controls.Add(this.label2);
            this.gbXx.Controls.Add(this.cbbJsfs);
            this.gbXx.Controls.Add(this.label3);
            this.gbXx.Controls.Add(this.cbbJjms);
            this.gbXx.Location = new System.Drawing.Point(8, 40);
            this.gbXx.Name = "gbXx";
            this.gbXx.Size = new System.Drawing.Size(584, 80);
            this.gbXx.TabIndex = 4;
            this.gbXx.TabStop = false;
            this.gbXx.Text = "选项";
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "模板：";
            //
            // cbbMb
            //
            this.cbbMb.FormattingEnabled = true;
            this.cbbMb.Items.AddRange(new object[] {
            "默认",
            "模板"});
            this.cbbMb.Location = new System.Drawing.Point(60, 20);
            this.cbbMb.Name = "cbbMb";
            this.cbbMb.Size = new System.Drawing.Size(120, 20);
            this.cbbMb.TabIndex = 1;
            this.cbbMb.SelectedIndexChanged += new System.EventHandler(this.cbbXx_SelectedIndexChanged);
            //
            // label2
            //
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(196, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "计算方式：";
            //
            // cbbJsfs
            //
            this.cbbJsfs.FormattingEnabled = true;
            this.cbbJsfs.Items.AddRange(new object[] {
            "审查纯综合"});
            this.cbbJsfs.Location = new System.Drawing.Point(268, 20);
            this.cbbJsfs.Name = "cbbJsfs";
            this.cbbJsfs.Size = new System.Drawing.Size(120, 20);
            this.cbbJsfs.TabIndex = 3;
            //
            // label3
            //
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(400, 24);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "计价模式：";
            //
            // cbbJjms
            //
            this.cbbJjms.FormattingEnabled = true;
            this.cbbJjms.Items.AddRange(new object[] {
            "一般计税",
            "简易计税"});
            this.cbbJjms.Location = new System.Drawing.Point(468, 20);
            this.cbbJjms.Name = "cbbJjms";
            this.cbbJjms.Size = new System.Drawing.Size(100, 20);
            this.cbbJjms.TabIndex = 5;
            //
            // 选择模版新建控件
            //
            this.Controls.Add(this.ProjectTreeList);
            this.Controls.Add(this.panel1);
            this.Name = "选择模版新建控件";
            this.Size = new System.Drawing.Size(600, 420);
            ((System.ComponentModel.ISupportInitialize)(this.ProjectTreeList)).EndInit();
            this.gbXx.ResumeLayout(false);
            this.gbXx.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}

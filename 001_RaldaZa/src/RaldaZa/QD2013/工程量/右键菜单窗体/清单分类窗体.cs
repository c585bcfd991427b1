/*
 * Shows a list of bill items and a catalog tree, and moves the first listed item into the catalog
 * picked in the tree as one command run through the workspace. Init fills the tree from the global
 * document's sub-item works and their nested catalogs, then fills the list from QdItems. The 分 类
 * button gathers the mementos: the move itself, then the catalog mementos that
 * Tools.GetScjesMemento returns. It then hands CreateMemento to the command processor, which wraps
 * that list with a history text.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;
using RaldaZa.Framework.Extension;
using RaldaZa.Framework.UIBase;

namespace RaldaZa.QD2013.工程量.右键菜单窗体
{
    /// <summary>
    /// Moves bill items into the category picked in the tree. Workspace and QdItems must be set
    /// before Init, or the list stays empty.
    /// </summary>
    public class 清单分类窗体 : Form
    {
        public 清单分类窗体()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Backing field of Workspace; BandDeData and btnFenlei_Click read it directly, so setting
        /// the property and setting this field are the same.
        /// </summary>
        private IDocumentWorkspace workspace;
        private List<XmItem> qdItems;
        /// <summary>
        /// Rebuilt on each 分 类 click and read later by CreateMemento, which passes this same list
        /// to ExecuteMemento.
        /// </summary>
        private List<IMemento> _mementoes;

        private System.ComponentModel.IContainer components;
        private Panel panel1;
        private Button btnClose;
        private Button btnOk;
        /// <summary>
        /// Nodes below the top level carry their GcCatalog in Tag; each top-level node stands for
        /// one Fxgc and has no Tag.
        /// </summary>
        public TreeView tvCatalogs;
        private Panel panel2;
        private RadioButton rbtnCsxm;
        private RadioButton rbtnFbfx;
        private Panel panel3;
        private Button btnFenlei;
        private GroupBox groupBox1;
        private ListView lvItems;

        public IDocumentWorkspace Workspace
        {
            get { return workspace; }
            set { workspace = value; }
        }

        public List<XmItem> QdItems
        {
            get { return qdItems; }
            set { qdItems = value; }
        }

        /// <summary>
        /// Can be called again: both the tree and the list are cleared before they are refilled.
        /// </summary>
        public void Init()
        {
            // The category tree is built first, then the item list.
            BandCatalog();
            BandDeData();
        }

        private void BandCatalog()
        {

            //绑定分类树
            this.tvCatalogs.BeginUpdate();
            tvCatalogs.Nodes.Clear();
            // The tree comes from Global.Document, not from Workspace, so both must refer to the
            // same document.
            foreach (Fxgc fdsub in Global.Document.fbList)
            {

                // The top-level node shows the Fxgc's Mc and only groups that work's catalogs.
                TreeNode tn = new TreeNode();
                tn.Text = fdsub.Mc;
                tvCatalogs.Nodes.Add(tn);
                foreach (GcCatalog catalog in fdsub.Catalogs)
                {
                    ReBuildCatalog(tn, catalog);
                }
            }

            this.tvCatalogs.EndUpdate();
        }

        //重建清单分类树
        public void ReBuildCatalog(TreeNode node, GcCatalog catalog)
        {
            TreeNode temp = new TreeNode();
            temp.Tag = catalog;
            // With the catalog's Bh as the node Name, TreeNodeCollection.Find can locate the node
            // by code.
            temp.Name = catalog.Bh;

            // Each catalog keeps a back-reference to its node. Rebuilding the tree overwrites it
            // with the new node.
            catalogNodes[catalog] = temp;
            temp.Text = catalog == null ? "":catalog.BhMc;

            node.Nodes.Add(temp);

            // The recursion copies the catalog hierarchy to any depth; a catalog with two
            // children, each having one child, gets two nodes under temp, and each of those gets
            // one node of its own.
            foreach (GcCatalog child in catalog.Catalogs)
            {
                ReBuildCatalog(temp, child);
            }
        }

        //绑定数据
        private void BandDeData()
        {
            lvItems.Items.Clear();
            lvItems.Tag = null;
            // lvItems.Tag is reset to null even when nothing is loaded.
            if (qdItems == null || workspace == null)
            {
                return;
            }
            string Xm_Mc="";
            // Rows follow QdItems order, and each row has five cells matching the five columns in
            // InitializeComponent: Xh, project name, BH, MC, DW.
            foreach (XmItem qd in qdItems)
            {
                ListViewItem lvTiem = new ListViewItem(qd.Xh);

                // The project-name column reads a different ancestor by project type: Fxgc for
                // 多专业综合工程, Dwgc for 多单位专业工程, otherwise Bdgc.
                if (workspace.Document.Setting.ComplexWork == ProjectType.多专业综合工程)
                {
                    Xm_Mc = qd.AncestorByType<Fxgc>().Mc;
                }
                else if (workspace.Document.Setting.ComplexWork == ProjectType.多单位专业工程)
                {
                    Xm_Mc = qd.AncestorByType<Dwgc>().Mc;
                }
                else
                {
                    // The fallback reads the Mc of the item's Document ancestor.
                    Xm_Mc = qd.AncestorByType<Document>().Mc;
                }

                lvTiem.SubItems.Add(Xm_Mc);
                lvTiem.SubItems.Add(qd.BH);
                lvTiem.SubItems.Add(qd.MC);
                lvTiem.SubItems.Add(qd.DW);
                lvItems.Items.Add(lvTiem);
            }
        }

        private void btnFenlei_Click(object sender, EventArgs e)
        {
            // Without a selected node or at least one item, the click does nothing and shows no
            // message.
            if (this.tvCatalogs.SelectedNode == null)
            {
                return;
            }
            if (qdItems == null || qdItems.Count == 0)
            {
                return;
            }

            GcCatalog catalog = (GcCatalog)this.tvCatalogs.SelectedNode.Tag;
            // Only the first entry of QdItems is moved, from its current parent catalog to the
            // selected catalog.
            var item = qdItems[0];
            _mementoes = new List<IMemento>();
            // The move memento takes the item, its current parent catalog and the target, and it
            // goes first, ahead of the catalog mementos.
            _mementoes.Add(new MovingCatalogMemento(item, (GcCatalog)item.Parent, catalog));
            // Each catalog's memento is added only when Tools.GetScjesMemento returns one. The
            // source catalog comes before the target.
            _mementoes.AddNotNull(Tools.GetScjesMemento((GcCatalog)item.Parent, workspace));
            _mementoes.AddNotNull(Tools.GetScjesMemento(catalog, workspace));
            // Execute calls CreateMemento, which rereads qdItems[0] and the selected node. Neither
            // may change in between.
            Workspace.CommandProcessor.Execute(workspace, CreateMemento);
            workspace.SetDocumentModified();
        }

        /// <summary>
        /// This is the callback for CommandProcessor.Execute and reuses the _mementoes built by
        /// btnFenlei_Click; before any click that list is null.
        /// </summary>
        private IHistoryMemento CreateMemento(IDocumentWorkspace work)
        {
            var item = qdItems[0];
            // Moving from a catalog whose BhMc is "1 土方" to one whose BhMc is "2 基础" gives "[1
            // 土方]分类到[2 基础]".
            GcCatalog catalog = (GcCatalog)this.tvCatalogs.SelectedNode.Tag;
            // The history text reads "[source BhMc]分类到[target BhMc]".
            return new ExecuteMemento(
                _mementoes,
                string.Format("[{0}]分类到[{1}]", ((GcCatalog)item.Parent).BhMc, catalog.BhMc),
                InfluenceDegree.Total);
        }

        /// <summary>
        /// OK only closes. The move happens on the 分 类 button.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Disposes the designer components only when disposing is true, then lets Form dispose its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Docking runs in reverse order of Controls.Add. panel1 takes the bottom 40, groupBox1 the
        /// top 180, panel2 the next 30 and panel3 the right 90. tvCatalogs, added first, fills the
        /// rest, which is 494×212 of the 584×462 client area.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.btnClose = new Button();
            this.btnOk = new Button();
            this.tvCatalogs = new TreeView();
            this.panel2 = new Panel();
            this.rbtnCsxm = new RadioButton();
            this.rbtnFbfx = new RadioButton();
            this.panel3 = new Panel();
            this.btnFenlei = new Button();
            this.groupBox1 = new GroupBox();
            this.lvItems = new ListView();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnClose);
            this.panel1.Controls.Add(this.btnOk);
            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 422);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(584, 40);
            this.panel1.TabIndex = 0;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnClose.Location = new System.Drawing.Point(497, 8);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 25);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "关 闭";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnOk.Location = new System.Drawing.Point(410, 8);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 25);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "确 定";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // tvCatalogs
            // 
            this.tvCatalogs.Dock = DockStyle.Fill;
            this.tvCatalogs.HideSelection = false;
            this.tvCatalogs.Location = new System.Drawing.Point(0, 210);
            this.tvCatalogs.Name = "tvCatalogs";
            this.tvCatalogs.Size = new System.Drawing.Size(494, 212);
            this.tvCatalogs.TabIndex = 3;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.rbtnCsxm);
            this.panel2.Controls.Add(this.rbtnFbfx);
            this.panel2.Dock = DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 180);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(584, 30);
            this.panel2.TabIndex = 2;
            // 
            // rbtnCsxm
            // 
            this.rbtnCsxm.AutoSize = true;
            this.rbtnCsxm.Location = new System.Drawing.Point(100, 7);
            this.rbtnCsxm.Name = "rbtnCsxm";
            this.rbtnCsxm.Size = new System.Drawing.Size(71, 16);
            this.rbtnCsxm.TabIndex = 1;
            this.rbtnCsxm.Text = "措施项目";
            this.rbtnCsxm.UseVisualStyleBackColor = true;
            // 
            // rbtnFbfx
            // 
            this.rbtnFbfx.AutoSize = true;
            this.rbtnFbfx.Checked = true;
            this.rbtnFbfx.Location = new System.Drawing.Point(12, 7);
            this.rbtnFbfx.Name = "rbtnFbfx";
            this.rbtnFbfx.Size = new System.Drawing.Size(71, 16);
            this.rbtnFbfx.TabIndex = 0;
            this.rbtnFbfx.TabStop = true;
            this.rbtnFbfx.Text = "分部分项";
            this.rbtnFbfx.UseVisualStyleBackColor = true;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.btnFenlei);
            this.panel3.Dock = DockStyle.Right;
            this.panel3.Location = new System.Drawing.Point(494, 210);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(90, 212);
            this.panel3.TabIndex = 4;
            // 
            // btnFenlei
            // 
            this.btnFenlei.Location = new System.Drawing.Point(8, 10);
            this.btnFenlei.Name = "btnFenlei";
            this.btnFenlei.Size = new System.Drawing.Size(75, 25);
            this.btnFenlei.TabIndex = 0;
            this.btnFenlei.Text = "分 类";
            this.btnFenlei.UseVisualStyleBackColor = true;
            this.btnFenlei.Click += new EventHandler(this.btnFenlei_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lvItems);
            this.groupBox1.Dock = DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(584, 180);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "清单";
            // 
            // lvItems
            // 
            this.lvItems.Columns.Add("序号", 50);
            this.lvItems.Columns.Add("工程名称", 120);
            this.lvItems.Columns.Add("编号", 100);
            this.lvItems.Columns.Add("名称", 200);
            this.lvItems.Columns.Add("单位", 60);
            this.lvItems.Dock = DockStyle.Fill;
            this.lvItems.FullRowSelect = true;
            this.lvItems.GridLines = true;
            this.lvItems.HideSelection = false;
            this.lvItems.Location = new System.Drawing.Point(3, 17);
            this.lvItems.Name = "lvItems";
            this.lvItems.Size = new System.Drawing.Size(578, 160);
            this.lvItems.TabIndex = 0;
            this.lvItems.UseCompatibleStateImageBehavior = false;
            this.lvItems.View = System.Windows.Forms.View.Details;
            // 
            // 清单分类窗体
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 462);
            this.Controls.Add(this.tvCatalogs);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.panel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "清单分类窗体";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "清单分类";
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The tree node of each catalog the tree shows (set as the tree is built).
        /// </summary>
        private readonly Dictionary<GcCatalog, TreeNode> catalogNodes = new Dictionary<GcCatalog, TreeNode>();
    }
}

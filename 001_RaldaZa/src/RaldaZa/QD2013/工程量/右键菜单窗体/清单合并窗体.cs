/*
 * Shows, in a cxTreeList, the bill items whose BH matches the current item, and merges the checked
 * ones as one undoable command. Init puts an empty XmList in the tree's Tag and loads the five
 * condition checkboxes from CheckUtility. It then calls RefreshData, which hooks DoGetNodeValue,
 * searches Workspace.EngModel.Xm with FilterQd and fills the tree. The merge button passes the
 * checked rows to Xm.MergeXm through Workspace.CommandProcessor. If that throws, the form reloads
 * and runs two UpDmx passes on the model. Each checkbox change writes all five states back to the
 * static CheckUtility properties, so the next window opens with them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;
using RaldaZa.UIControl;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;

namespace RaldaZa.QD2013.工程量.右键菜单窗体
{
    /// <summary>
    /// Lists every bill item in the model whose Bh equals CurXmItem.Bh and merges the checked ones.
    /// Workspace and CurXmItem must be set before Init.
    /// </summary>
    public class 清单合并窗体 : Form
    {
        /// <summary>
        /// Supplies EngModel for the search and CommandProcessor for the merge. RefreshData
        /// dereferences it as soon as CurXmItem is not null.
        /// </summary>
        public IDocumentWorkspace Workspace;
        /// <summary>
        /// Its BH is the only match key in FilterQd. Its BH and MC also form the label text.
        /// </summary>
        public XmItem CurXmItem;

        private System.ComponentModel.IContainer components;
        private Panel panel1;
        private GroupBox groupBox1;
        private Label lblQdInfo;
        private Label label1;
        private GroupBox groupBox2;
        private GroupBox groupBox3;
        private cxSplitter splitter1;
        private Panel panel2;
        private Panel panel3;
        private cxTreeList tlXmList;
        private TreeListColumn treeListColumn1;
        private TreeListColumn treeListColumn2;
        private TreeListColumn treeListColumn3;
        private TreeListColumn treeListColumn4;
        private TreeListColumn treeListColumn5;
        private TreeListColumn treeListColumn6;
        private RepositoryItemButtonEdit rIbtnDelete;
        private CheckBox chkMc;
        private CheckBox chkDj;
        private CheckBox chkDw;
        private CheckBox chkBh;
        private CheckBox chkXmtz;
        private ToolStrip toolStrip1;
        private ToolStripButton tsrCheckedAll;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton tsrUnCheckedAll;
        private ToolStripSeparator toolStripSeparator2;
        private Button button2;
        private Button button1;

        public 清单合并窗体()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Cell text comes from the column position in e.TitleIndex, 0 to 5, in the column order
        /// Xh, Bh, Mc, Tzxx, Dw, Dj. Any other index leaves NodeValue as the event supplied it.
        /// </summary>
        private void DoGetNodeValue(object sender, GetNodeValueEventArgs e)
        {
            XmItem item = e.Tag as XmItem;
            // Xuhao is rewritten with the row's visible index every time any cell of that row is
            // fetched.
            item.Xuhao = tlXmList.GetVisibleIndex(item).ToString();
            switch (e.TitleIndex)
            {
                case 0:
                    // Blank unless SourceFlag is set. Otherwise it is the parent row's Xh, a dash,
                    // then SourceXh; for example Xh "3" and SourceXh "2" give "3-2".
                    e.NodeValue = !item.SourceFlag ? "" : (tlXmList.GetRowCellValue(item.ParentXm, "Xh").ToString() + "-" + item.SourceXh);
                break;
                case 1: e.NodeValue = item.BH; break;
                case 2: e.NodeValue = item.MC; break;
                case 3: e.NodeValue = item.Tzxx; break;
                case 4: e.NodeValue = item.DW; break;
                // Price is shown with four decimals, for example 12.5 gives "12.5000".
                case 5: e.NodeValue = item.DJ.ToString("0.0000"); break;
            }
        }

        /// <summary>
        /// Reads back the XmList held in the tree's Tag. Before Init, or if Tag holds another type,
        /// the as-cast gives null.
        /// </summary>
        public XmList CurxXmList { get { return tlXmList.Tag as XmList; } }


        public void Init()
        {
            // A fresh empty XmList (the tree's Tag) is set before the checkboxes and data are loaded.
            tlXmList.Tag = new XmList(null);
            // Condition checkboxes are loaded from CheckUtility static properties. Setting Checked
            // here raises chk_CheckedChanged.
            chkBh.Checked = CheckUtility.PropBh;
            chkMc.Checked = CheckUtility.PropMc;
            chkDw.Checked = CheckUtility.PropDw;
            chkDj.Checked = CheckUtility.PropDj;
            chkXmtz.Checked = CheckUtility.PropXmtz;
            RefreshData();

        }

        private bool FilterQd(XmItem xmItem)
        {
           
                // Exact, case-sensitive match on Bh only. The condition checkboxes play no part in
                // this filter.
                return xmItem.BH == CurXmItem.BH;
        }

        private void RefreshData()
        {
            tlXmList.GetNodeValue = DoGetNodeValue;
            // GetNodeValue is hooked even when CurXmItem is null. The list then stays empty and
            // the label is left unchanged.
            if (CurXmItem == null) 
                return;

            // FindAll scans the whole model list, so matching items from every catalog are listed.
            // CurXmItem matches itself if it is in that list.
            List<XmItem> xmList = Workspace.EngModel.Xm.FindAll(FilterQd);

            tlXmList.SetXmList(xmList);

            // For example BH "010101001" and MC "平整场地" give "010101001-平整场地".
            lblQdInfo.Text = CurXmItem.BH + "-" + CurXmItem.MC;
        }

        private void chk_CheckedChanged(object sender, EventArgs e)
        {
            // Every change writes all five checkbox states back, not only the one that changed.
            CheckUtility.PropBh = chkBh.Checked;
            CheckUtility.PropMc = chkMc.Checked;
            CheckUtility.PropDw = chkDw.Checked;
            CheckUtility.PropDj = chkDj.Checked;
            CheckUtility.PropXmtz = chkXmtz.Checked;
        }


        /// <summary>
        /// Handler for the 全选 toolbar button.
        /// </summary>
        private void tsrCheckedAll_Click(object sender, EventArgs e)
        {
            tlXmList.SelectAll();
        }

        /// <summary>
        /// Handler for the 全清 toolbar button.
        /// </summary>
        private void tsrUnCheckedAll_Click(object sender, EventArgs e)
        {
            tlXmList.UnselectAll();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Builds two mementos for one item, in this order. The first is an XmHbMemento at the
        /// parent's DocIndex and the item's Index. The second is an XmSxMemento from Index + 1 to
        /// Index with false. For example, Index 4 under a parent with DocIndex 2 gives (2, 4) and
        /// then (2, 5, 4, false).
        /// </summary>
        private List<IMemento> MergeXm(XmItem xmItem)
        {
            List<IMemento> list=new List<IMemento>();
            list.Add(new XmHbMemento(xmItem.ParentXm.DocIndex,xmItem.Index));

            list.Add(new XmSxMemento(xmItem.ParentXm.DocIndex ,xmItem.Index + 1,xmItem.Index,false));
            return list;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Only rows checked in the tree take part in the merge.
            List<XmItem> list=tlXmList.GetChecklist(); 

            // With nothing checked, the user is told to choose items and the list is reloaded.
            if (list.Count == 0)
            {
                MessageBox.Show("请先选择要合并的清单!");
                RefreshData();
                return;
            }

            // The tree's memento tip is hidden before the command runs.
            tlXmList.HideTipMemento();
            try
            {
                // The merge result is returned to the command processor as the history entry.
                Workspace.CommandProcessor.Execute(Workspace,
                    delegate(IDocumentWorkspace work) { return Workspace.EngModel.Xm.MergeXm(list); });
            }
            catch
            {
                // Any exception from the merge reloads the list and runs UpDmx.Upgrade and
                // UpgradeCsxm on the model. The user is then asked to try again, and the exception
                // is not rethrown.
                RefreshData();
                UpDmx.Upgrade(this.Workspace.EngModel);
                UpDmx.UpgradeCsxm(this.Workspace.EngModel);
                MessageBox.Show("已经对收尾，d码行，排序进行了调整，请再进行操作。");
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out four areas: a top panel with the current-item label and the five condition
        /// checkboxes, a splitter, a filling panel with the toolbar and tree, and a bottom panel
        /// with the merge and close buttons. All six columns are read-only. Every checkbox raises
        /// chk_CheckedChanged.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.groupBox2 = new GroupBox();
            this.chkXmtz = new CheckBox();
            this.chkDj = new CheckBox();
            this.chkDw = new CheckBox();
            this.chkMc = new CheckBox();
            this.chkBh = new CheckBox();
            this.groupBox1 = new GroupBox();
            this.lblQdInfo = new Label();
            this.label1 = new Label();
            this.splitter1 = new cxSplitter();
            this.panel2 = new Panel();
            this.groupBox3 = new GroupBox();
            this.tlXmList = new cxTreeList();
            this.treeListColumn1 = new TreeListColumn();
            this.treeListColumn2 = new TreeListColumn();
            this.treeListColumn3 = new TreeListColumn();
            this.treeListColumn4 = new TreeListColumn();
            this.treeListColumn5 = new TreeListColumn();
            this.treeListColumn6 = new TreeListColumn();
            this.rIbtnDelete = new RepositoryItemButtonEdit();
            this.toolStrip1 = new ToolStrip();
            this.tsrCheckedAll = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.tsrUnCheckedAll = new ToolStripButton();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.panel3 = new Panel();
            this.button2 = new Button();
            this.button1 = new Button();
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tlXmList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rIbtnDelete)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(684, 70);
            this.panel1.TabIndex = 0;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.chkXmtz);
            this.groupBox2.Controls.Add(this.chkDj);
            this.groupBox2.Controls.Add(this.chkDw);
            this.groupBox2.Controls.Add(this.chkMc);
            this.groupBox2.Controls.Add(this.chkBh);
            this.groupBox2.Dock = DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(300, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(384, 70);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "合并条件";
            // 
            // chkBh
            // 
            this.chkBh.AutoSize = true;
            this.chkBh.Location = new System.Drawing.Point(12, 30);
            this.chkBh.Name = "chkBh";
            this.chkBh.Size = new System.Drawing.Size(48, 16);
            this.chkBh.TabIndex = 0;
            this.chkBh.Text = "编号";
            this.chkBh.UseVisualStyleBackColor = true;
            this.chkBh.CheckedChanged += new EventHandler(this.chk_CheckedChanged);
            // 
            // chkMc
            // 
            this.chkMc.AutoSize = true;
            this.chkMc.Location = new System.Drawing.Point(72, 30);
            this.chkMc.Name = "chkMc";
            this.chkMc.Size = new System.Drawing.Size(48, 16);
            this.chkMc.TabIndex = 1;
            this.chkMc.Text = "名称";
            this.chkMc.UseVisualStyleBackColor = true;
            this.chkMc.CheckedChanged += new EventHandler(this.chk_CheckedChanged);
            // 
            // chkDw
            // 
            this.chkDw.AutoSize = true;
            this.chkDw.Location = new System.Drawing.Point(132, 30);
            this.chkDw.Name = "chkDw";
            this.chkDw.Size = new System.Drawing.Size(48, 16);
            this.chkDw.TabIndex = 2;
            this.chkDw.Text = "单位";
            this.chkDw.UseVisualStyleBackColor = true;
            this.chkDw.CheckedChanged += new EventHandler(this.chk_CheckedChanged);
            // 
            // chkDj
            // 
            this.chkDj.AutoSize = true;
            this.chkDj.Location = new System.Drawing.Point(192, 30);
            this.chkDj.Name = "chkDj";
            this.chkDj.Size = new System.Drawing.Size(48, 16);
            this.chkDj.TabIndex = 3;
            this.chkDj.Text = "单价";
            this.chkDj.UseVisualStyleBackColor = true;
            this.chkDj.CheckedChanged += new EventHandler(this.chk_CheckedChanged);
            // 
            // chkXmtz
            // 
            this.chkXmtz.AutoSize = true;
            this.chkXmtz.Location = new System.Drawing.Point(252, 30);
            this.chkXmtz.Name = "chkXmtz";
            this.chkXmtz.Size = new System.Drawing.Size(72, 16);
            this.chkXmtz.TabIndex = 4;
            this.chkXmtz.Text = "项目特征";
            this.chkXmtz.UseVisualStyleBackColor = true;
            this.chkXmtz.CheckedChanged += new EventHandler(this.chk_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblQdInfo);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Dock = DockStyle.Left;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(300, 70);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "当前清单";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "清单：";
            // 
            // lblQdInfo
            // 
            this.lblQdInfo.AutoEllipsis = true;
            this.lblQdInfo.Location = new System.Drawing.Point(56, 32);
            this.lblQdInfo.Name = "lblQdInfo";
            this.lblQdInfo.Size = new System.Drawing.Size(236, 12);
            this.lblQdInfo.TabIndex = 1;
            // 
            // splitter1
            // 
            this.splitter1.Dock = DockStyle.Top;
            this.splitter1.Location = new System.Drawing.Point(0, 70);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(684, 3);
            this.splitter1.TabIndex = 1;
            this.splitter1.TabStop = false;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.groupBox3);
            this.panel2.Dock = DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 73);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(684, 349);
            this.panel2.TabIndex = 2;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.tlXmList);
            this.groupBox3.Controls.Add(this.toolStrip1);
            this.groupBox3.Dock = DockStyle.Fill;
            this.groupBox3.Location = new System.Drawing.Point(0, 0);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(684, 349);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "相同编号的清单";
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
            this.tsrCheckedAll,
            this.toolStripSeparator1,
            this.tsrUnCheckedAll,
            this.toolStripSeparator2});
            this.toolStrip1.Location = new System.Drawing.Point(3, 17);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(678, 25);
            this.toolStrip1.TabIndex = 0;
            // 
            // tsrCheckedAll
            // 
            this.tsrCheckedAll.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.tsrCheckedAll.Name = "tsrCheckedAll";
            this.tsrCheckedAll.Size = new System.Drawing.Size(36, 22);
            this.tsrCheckedAll.Text = "全选";
            this.tsrCheckedAll.Click += new EventHandler(this.tsrCheckedAll_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tsrUnCheckedAll
            // 
            this.tsrUnCheckedAll.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.tsrUnCheckedAll.Name = "tsrUnCheckedAll";
            this.tsrUnCheckedAll.Size = new System.Drawing.Size(36, 22);
            this.tsrUnCheckedAll.Text = "全清";
            this.tsrUnCheckedAll.Click += new EventHandler(this.tsrUnCheckedAll_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // tlXmList
            // 
            this.tlXmList.Columns.AddRange(new TreeListColumn[] {
            this.treeListColumn1,
            this.treeListColumn2,
            this.treeListColumn3,
            this.treeListColumn4,
            this.treeListColumn5,
            this.treeListColumn6});
            this.tlXmList.Dock = DockStyle.Fill;
            this.tlXmList.Location = new System.Drawing.Point(3, 42);
            this.tlXmList.Name = "tlXmList";
            this.tlXmList.RepositoryItems.AddRange(new RepositoryItem[] {
            this.rIbtnDelete});
            this.tlXmList.Size = new System.Drawing.Size(678, 304);
            this.tlXmList.TabIndex = 1;
            // 
            // treeListColumn1
            // 
            this.treeListColumn1.Caption = "序号";
            this.treeListColumn1.FieldName = "Xh";
            this.treeListColumn1.Name = "treeListColumn1";
            this.treeListColumn1.OptionsColumn.AllowEdit = false;
            this.treeListColumn1.Visible = true;
            this.treeListColumn1.VisibleIndex = 0;
            this.treeListColumn1.Width = 60;
            // 
            // treeListColumn2
            // 
            this.treeListColumn2.Caption = "编号";
            this.treeListColumn2.FieldName = "Bh";
            this.treeListColumn2.Name = "treeListColumn2";
            this.treeListColumn2.OptionsColumn.AllowEdit = false;
            this.treeListColumn2.Visible = true;
            this.treeListColumn2.VisibleIndex = 1;
            this.treeListColumn2.Width = 100;
            // 
            // treeListColumn3
            // 
            this.treeListColumn3.Caption = "名称";
            this.treeListColumn3.FieldName = "Mc";
            this.treeListColumn3.Name = "treeListColumn3";
            this.treeListColumn3.OptionsColumn.AllowEdit = false;
            this.treeListColumn3.Visible = true;
            this.treeListColumn3.VisibleIndex = 2;
            this.treeListColumn3.Width = 160;
            // 
            // treeListColumn4
            // 
            this.treeListColumn4.Caption = "项目特征";
            this.treeListColumn4.FieldName = "Tzxx";
            this.treeListColumn4.Name = "treeListColumn4";
            this.treeListColumn4.OptionsColumn.AllowEdit = false;
            this.treeListColumn4.Visible = true;
            this.treeListColumn4.VisibleIndex = 3;
            this.treeListColumn4.Width = 200;
            // 
            // treeListColumn5
            // 
            this.treeListColumn5.Caption = "单位";
            this.treeListColumn5.FieldName = "Dw";
            this.treeListColumn5.Name = "treeListColumn5";
            this.treeListColumn5.OptionsColumn.AllowEdit = false;
            this.treeListColumn5.Visible = true;
            this.treeListColumn5.VisibleIndex = 4;
            this.treeListColumn5.Width = 60;
            // 
            // treeListColumn6
            // 
            this.treeListColumn6.Caption = "单价";
            this.treeListColumn6.FieldName = "Dj";
            this.treeListColumn6.Name = "treeListColumn6";
            this.treeListColumn6.OptionsColumn.AllowEdit = false;
            this.treeListColumn6.Visible = true;
            this.treeListColumn6.VisibleIndex = 5;
            this.treeListColumn6.Width = 80;
            // 
            // rIbtnDelete
            // 
            this.rIbtnDelete.AutoHeight = false;
            this.rIbtnDelete.Name = "rIbtnDelete";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.button2);
            this.panel3.Controls.Add(this.button1);
            this.panel3.Dock = DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 422);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(684, 40);
            this.panel3.TabIndex = 3;
            // 
            // button1
            // 
            this.button1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.button1.Location = new System.Drawing.Point(510, 8);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 25);
            this.button1.TabIndex = 0;
            this.button1.Text = "合 并";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.button2.Location = new System.Drawing.Point(597, 8);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 25);
            this.button2.TabIndex = 1;
            this.button2.Text = "关 闭";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click);
            // 
            // 清单合并窗体
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(684, 462);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel3);
            this.MinimizeBox = false;
            this.Name = "清单合并窗体";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "清单合并";
            this.panel1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tlXmList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rIbtnDelete)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);
        }

    }
}

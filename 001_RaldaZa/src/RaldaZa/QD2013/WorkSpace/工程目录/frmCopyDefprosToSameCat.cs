/*
 * Copies the current catalog's custom properties to catalogs the user ticks in a tree of the whole
 * document. Ticking chkLx builds the tree from documentWorkspace.Document: CurCat is highlighted,
 * and children that fail IsCatMatch or have empty CatalogBbfl are greyed. Ticking a node ticks its
 * subtree through AfterCheck. btnOk then walks the tree and calls DoCopyProps for each ticked
 * node. DoCopyProps hands deferred copy actions to CatalogTreeView.CopyCatalogPropTo and greys
 * that node's children. CurCat and documentWorkspace are the shared state, and both must be set
 * before the tree is built.
 */
using System;

using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013.Model;
using DevExpress.XtraGrid;
using DevExpress.Data;
using System.Drawing;

namespace RaldaZa.QD2013.WorkSpace.工程目录
{
    public class frmCopyDefprosToSameCat : Form
    {
        public IDocumentWorkspace documentWorkspace { get; set; }
        /// <summary>
        /// The source catalog. ChildCatalogs, RebuildCatalog and btnOk all read it, and IsCatMatch
        /// reads its DXGCLB, DWGCLB or HasGLF depending on the child's type.
        /// </summary>
        public GcCatalog CurCat { get; set; }

        private System.ComponentModel.IContainer components;
        private Panel pnlLeft;
        private Panel pnlBottom;
        private TreeView tvCatalog;
        private GroupBox groupBox3;
        private Label label1;
        private GroupBox groupBox2;
        private CheckBox chkMc;
        private CheckBox chkLx;
        private GroupBox groupBox4;
        private RadioButton rbAdd;
        private RadioButton rbCover;
        private Button btnCancel;
        private Button btnOk;
        /// <summary>
        /// Read only in DoCopyProps' where clause, so its state counts at the moment that query is
        /// enumerated, not when DoCopyProps builds it.
        /// </summary>
        private CheckBox chkKeepSelfValue;

        /// <summary>
        /// The tree is not built here; it is built only when chkLx becomes checked. CurCat is
        /// assigned after InitializeComponent, which works because ChildCatalogs reads it only at
        /// that later point.
        /// </summary>
        public frmCopyDefprosToSameCat(IDocumentWorkspace _documentWorkspace,GcCatalog aCurCat)
        {
            this.documentWorkspace = _documentWorkspace;
            InitializeComponent();
            CurCat = aCurCat;
        }


        /// <summary>
        /// Clearing first means a later tick of chkLx replaces the tree instead of adding a second
        /// root. Every node's Tag holds the GcCatalog itself, which btnOk and RebuildCatalog cast
        /// back.
        /// </summary>
        private void CreateCatalog()
        {
            GcCatalog topcat = documentWorkspace.Document;

            if (tvCatalog.Nodes.Count != 0)
                tvCatalog.Nodes.Clear();

            // The root is added without the match test or colouring that its descendants get.
            TreeNode node = new TreeNode(topcat.BM + " " + topcat.Mc, 1, 0);
            node.Tag = topcat;

            this.ChildCatalogs(node.Nodes, topcat);
            tvCatalog.Nodes.Add(node);
        }
        /// <summary>
        /// The field compared depends on aCat.LX. For example, a 单位工程 catalog matches when its
        /// DWGCLB equals the source's, whatever the source's own type. IgnoreOption makes those
        /// three types match unconditionally, and every other type never matches.
        /// </summary>
        private bool IsCatMatch(GcCatalog aCat, GcCatalog aSourCat, bool IgnoreOption = false)
        {

            // Example: a 分部工程 child with HasGLF false, checked against a source whose HasGLF is
            // also false, returns true. A 分项工程 child reaches default and returns false even with
            // IgnoreOption set.
            switch (aCat.LX)
            {
                case CatalogType.单项工程:
                    {
                        return aCat.DXGCLB == aSourCat.DXGCLB || IgnoreOption;
                    }
                case CatalogType.单位工程:
                    {
                        return aCat.DWGCLB == aSourCat.DWGCLB || IgnoreOption;
                    }
                case CatalogType.分部工程:
                    {
                        return aCat.HasGLF == aSourCat.HasGLF || IgnoreOption;
                    }

                default:
                    break;
            }

            return false;
        }
        /// <summary>
        /// Depth-first, with sibling order following catalog.Catalogs. A child can be both
        /// highlighted as CurCat and greyed, because the two tests are independent.
        /// </summary>
        private void ChildCatalogs(TreeNodeCollection nodes, GcCatalog catalog)
        {
            foreach (var c in catalog.Catalogs)
            {

                TreeNode subNode = new TreeNode(c.BM + "   " + c.MC, 1, 0);
                if (c == CurCat)
                {
                    subNode.BackColor = System.Drawing.Color.LightYellow;
                }
                // Grey is visual only. A greyed node can still be ticked, and btnOk copies to
                // every ticked node.
                if (c.CatalogBbfl.Count == 0 || !IsCatMatch(c, CurCat))
                    subNode.ForeColor = System.Drawing.SystemColors.GrayText;
                subNode.Tag = c;
                nodes.Add(subNode);
                ChildCatalogs(subNode.Nodes, c);


            }

        }

        /// <summary>
        /// Restores normal text colour on ticked nodes that are CurCat, or that match it while
        /// CurCat is one of the four listed types. Calls from another thread are re-run on the UI
        /// thread through Invoke. Example: CurCat is 单位工程 and a ticked 单位工程 node has the same
        /// DWGCLB, so it turns WindowText. If that node is unticked, its colour stays as it was.
        /// Children are visited either way.
        /// </summary>
        private void RebuildCatalog(TreeNodeCollection nodes)
        {
            if (this.InvokeRequired)
            {


                Action<TreeNodeCollection> DelCatalogTo = delegate (TreeNodeCollection treeNodes)
               {
                   RebuildCatalog(treeNodes);
               };
                this.Invoke(DelCatalogTo, new object[] { nodes });
                return;
            }

            foreach (TreeNode n in nodes)
            {
                GcCatalog catalog = n.Tag as GcCatalog;
                // A node equal to CurCat qualifies without the type test below.
                bool matched = catalog == CurCat;
                if (!matched && IsCatMatch(catalog, CurCat, false))
                {
                    switch (CurCat.LX)
                    {
                        case CatalogType.单项工程:
                        case CatalogType.单位工程:
                        case CatalogType.分部工程:
                        case CatalogType.分项工程:
                            matched = true;
                            break;
                        default:
                            break;
                    }
                }
                if (matched)
                {
                    switch (catalog.LX)
                    {
                        case CatalogType.分项工程:
                        case CatalogType.分部工程:
                        case CatalogType.单位工程:
                        case CatalogType.单项工程:
                            {
                                if (n.Checked == true)
                                {
                                    n.ForeColor = System.Drawing.SystemColors.WindowText;
                                }
                                break;
                            }
                        default:
                            break;
                    }
                }
                this.RebuildCatalog(n.Nodes);
            }



        }


        private void btnCancel_Click(object sender, EventArgs e)
        {

            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void RefreshTree()
        {
        }
        /// <summary>
        /// Each assignment to Checked raises AfterCheck, which calls this method again on that
        /// node's children. EnsureVisible expands ancestors so every touched node is shown.
        /// </summary>
        public void CheckAllChildNodes(TreeNodeCollection treeNodes, bool nodeChecked)
        {
            // Each node is scrolled into view as it is set, so ticking a deep parent expands its
            // whole subtree on screen.
            foreach (TreeNode node in treeNodes)
            {
                node.Checked = nodeChecked;
                node.EnsureVisible();
                if (node.Nodes.Count > 0)
                {
                    this.CheckAllChildNodes(node.Nodes, nodeChecked);
                }
            }
        }

        /// <summary>
        /// Property names come from tocat, and each one is looked up on fromcat by the same name
        /// when the action runs. Example: tocat holds Guid, 概况 = "" and 面积 = "100". With
        /// chkKeepSelfValue ticked, Guid is excluded by name and 面积 is skipped as non-blank, so
        /// only 概况 is copied. The memento's redo delegate reads fromcat's value again at redo time.
        /// </summary>
        private void DoCopyProps(GcCatalog fromcat, GcCatalog tocat, TreeNodeCollection nodes)
        {
            // Each selected property becomes a deferred action, so nothing is copied until
            // CopyCatalogPropTo invokes it. The five listed names are never copied. With
            // chkKeepSelfValue ticked, properties that already hold a non-blank value are skipped.
            var memns = from vprop in tocat.Props.Where(x => x.Name != "Guid" && x.Name != "标段编码" && x.Name != "清单编码" && x.Name != "清单名称" && x.Name != "计量单位")
                        where !(chkKeepSelfValue.Checked && !string.IsNullOrWhiteSpace(vprop.Value))
                        select new Func<IMemento>(delegate
                        {
                            // The old value is read before overwriting so it can be handed to the
                            // memento.
                            var old = tocat.GetProp(vprop.Name).Value;
                        tocat.GetProp(vprop.Name).Value = fromcat.GetProp(vprop.Name).Value;

                            return new HandleValueMemento(vprop, old, (s, e) => { }, c => { c.GetProp(vprop.Name).Value = fromcat.GetProp(vprop.Name).Value; }, documentWorkspace.Barolo);
                        });

            bool allsuccess = documentWorkspace.CatalogTreeView.CopyCatalogPropTo(tocat, memns);
            // Only the copied node's children are greyed here; the node passed as tocat keeps its
            // colour.
            nodes.ForEach(new Action<TreeNode>(
                newNode =>
                {
                    newNode.ForeColor = SystemColors.GrayText;
                }));

        }
        /// <summary>
        /// Copies CurCat's properties to every ticked node at any depth, including CurCat itself if
        /// ticked. The dialog stays open afterwards.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // The delegate is declared as null first so its body can refer to itself when it
            // recurses. It recurses into children whether or not the parent is ticked. A ticked
            // subtree therefore gets one DoCopyProps call per ticked node.
            Action<TreeNodeCollection> CopyDefprosCatalogTo = null;
            CopyDefprosCatalogTo = delegate (TreeNodeCollection treeNodes)
           {
               foreach (TreeNode item in treeNodes)
               {
                   if (item.Checked)
                   {
                       GcCatalog SelectedCat = (GcCatalog)item.Tag;
                       DoCopyProps(CurCat, SelectedCat, item.Nodes);
                   }
                   CopyDefprosCatalogTo(item.Nodes);
               }


           };
            CopyDefprosCatalogTo(tvCatalog.Nodes);

        }

        /// <summary>
        /// Only ticking rebuilds the tree, which drops all earlier ticks. Unticking leaves the tree
        /// as it is.
        /// </summary>
        private void chkLx_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox chk = sender as CheckBox;
            // A tick builds the tree; unticking leaves it in place.
            if (chk != null)
            {
                if (chk.Checked)
                {
                    CreateCatalog();
                    RefreshTree();
                }
            }
        }

        /// <summary>
        /// Ticking a node ticks its whole subtree, so each ticked descendant receives its own copy
        /// in btnOk.
        /// </summary>
        private void tvCatalog_AfterCheck(object sender, TreeViewEventArgs e)
        {
            CheckAllChildNodes(e.Node.Nodes, e.Node.Checked);
        }
        IHistoryMemento BackupActiveCatalog(IDocumentWorkspace w)
        {
            return w.CatalogTreeView.CatalogBackup(w.ActiveCatalog,true);
        }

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
            this.pnlLeft = new Panel();
            this.groupBox3 = new GroupBox();
            this.tvCatalog = new TreeView();
            this.pnlBottom = new Panel();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.label1 = new Label();
            this.groupBox2 = new GroupBox();
            this.chkMc = new CheckBox();
            this.chkLx = new CheckBox();
            this.groupBox4 = new GroupBox();
            this.rbAdd = new RadioButton();
            this.rbCover = new RadioButton();
            this.chkKeepSelfValue = new CheckBox();
            this.pnlLeft.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlLeft
            // 
            this.pnlLeft.Controls.Add(this.groupBox3);
            this.pnlLeft.Dock = DockStyle.Left;
            this.pnlLeft.Location = new Point(0, 0);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Padding = new Padding(6);
            this.pnlLeft.Size = new Size(320, 400);
            this.pnlLeft.TabIndex = 0;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.tvCatalog);
            this.groupBox3.Dock = DockStyle.Fill;
            this.groupBox3.Location = new Point(6, 6);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new Size(308, 388);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "工程目录";
            // 
            // tvCatalog
            // 
            this.tvCatalog.CheckBoxes = true;
            this.tvCatalog.Dock = DockStyle.Fill;
            this.tvCatalog.HideSelection = false;
            this.tvCatalog.Location = new Point(3, 17);
            this.tvCatalog.Name = "tvCatalog";
            this.tvCatalog.Size = new Size(302, 368);
            this.tvCatalog.TabIndex = 0;
            this.tvCatalog.AfterCheck += new TreeViewEventHandler(this.tvCatalog_AfterCheck);
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.btnOk);
            this.pnlBottom.Controls.Add(this.btnCancel);
            this.pnlBottom.Dock = DockStyle.Bottom;
            this.pnlBottom.Location = new Point(0, 400);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new Size(560, 45);
            this.pnlBottom.TabIndex = 1;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnOk.Location = new Point(392, 9);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(75, 28);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "确定";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnCancel.Location = new Point(473, 9);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 28);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // label1
            // 
            this.label1.Location = new Point(330, 12);
            this.label1.Name = "label1";
            this.label1.Size = new Size(218, 36);
            this.label1.TabIndex = 2;
            this.label1.Text = "将当前工程的自定义属性复制到勾选的同类工程";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.chkMc);
            this.groupBox2.Controls.Add(this.chkLx);
            this.groupBox2.Location = new Point(330, 56);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(218, 76);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "匹配条件";
            // 
            // chkMc
            // 
            this.chkMc.AutoSize = true;
            this.chkMc.Location = new Point(14, 22);
            this.chkMc.Name = "chkMc";
            this.chkMc.Size = new Size(72, 16);
            this.chkMc.TabIndex = 0;
            this.chkMc.Text = "名称相同";
            this.chkMc.UseVisualStyleBackColor = true;
            // 
            // chkLx
            // 
            this.chkLx.AutoSize = true;
            this.chkLx.Location = new Point(14, 46);
            this.chkLx.Name = "chkLx";
            this.chkLx.Size = new Size(72, 16);
            this.chkLx.TabIndex = 1;
            this.chkLx.Text = "类型相同";
            this.chkLx.UseVisualStyleBackColor = true;
            this.chkLx.CheckedChanged += new EventHandler(this.chkLx_CheckedChanged);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.rbAdd);
            this.groupBox4.Controls.Add(this.rbCover);
            this.groupBox4.Controls.Add(this.chkKeepSelfValue);
            this.groupBox4.Location = new Point(330, 142);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new Size(218, 100);
            this.groupBox4.TabIndex = 4;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "复制方式";
            // 
            // rbAdd
            // 
            this.rbAdd.AutoSize = true;
            this.rbAdd.Location = new Point(14, 22);
            this.rbAdd.Name = "rbAdd";
            this.rbAdd.Size = new Size(47, 16);
            this.rbAdd.TabIndex = 0;
            this.rbAdd.Text = "追加";
            this.rbAdd.UseVisualStyleBackColor = true;
            // 
            // rbCover
            // 
            this.rbCover.AutoSize = true;
            this.rbCover.Checked = true;
            this.rbCover.Location = new Point(14, 46);
            this.rbCover.Name = "rbCover";
            this.rbCover.Size = new Size(47, 16);
            this.rbCover.TabIndex = 1;
            this.rbCover.TabStop = true;
            this.rbCover.Text = "覆盖";
            this.rbCover.UseVisualStyleBackColor = true;
            // 
            // chkKeepSelfValue
            // 
            this.chkKeepSelfValue.AutoSize = true;
            this.chkKeepSelfValue.Location = new Point(14, 72);
            this.chkKeepSelfValue.Name = "chkKeepSelfValue";
            this.chkKeepSelfValue.Size = new Size(96, 16);
            this.chkKeepSelfValue.TabIndex = 2;
            this.chkKeepSelfValue.Text = "保留已有的值";
            this.chkKeepSelfValue.UseVisualStyleBackColor = true;
            // 
            // frmCopyDefprosToSameCat
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(560, 445);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pnlLeft);
            this.Controls.Add(this.pnlBottom);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCopyDefprosToSameCat";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "复制自定义属性到同类工程";
            this.pnlLeft.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.pnlBottom.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}

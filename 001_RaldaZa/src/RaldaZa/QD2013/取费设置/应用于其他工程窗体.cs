/*
 * Copies fee rates from the current project's 综合单价 table to the 综合单价 tables of sub-projects the
 * user picks in a checkbox tree. The caller sets Workspace (and optionally Mementos) and then
 * calls Init, which lists the catalog's Fxgc items as tree nodes, each carrying its Fxgc in Tag.
 * Checking a node fires tvCatalogs_AfterCheck, which spreads the check state through the tree and
 * enables the buttons according to GetSelectFxgcs. On 应用, button1_Click copies FL values into
 * items with the same BL, records them as one undo step and recalculates each chosen Fxgc.
 * ReBuildCatalog separately rematches an existing tree to a catalog and recalculates six named
 * tables.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.Framework.UIBase;
using RaldaZa.QD2013.Model;
using DevExpress.XtraEditors;
using RaldaZa.Framework.Extension;

namespace RaldaZa.QD2013.取费设置
{
    public partial class 应用于其他工程窗体 : Form
    {
        /// <summary>
        /// Supplies the active catalog for Init and button1_Click. It is also used as ICalcer for
        /// recalculation and as DocumentWorkspace for undo recording, but only when it implements
        /// those types.
        /// </summary>
        private IDocumentWorkspace _workspace;

        /// <summary>
        /// Only searched for its first GcCatalog; other entries are ignored.
        /// </summary>
        private List<IMemento> _mementos;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox1;
        private DevExpress.XtraEditors.CheckEdit chkSJ;
        private DevExpress.XtraEditors.CheckEdit chkGF;
        private DevExpress.XtraEditors.CheckEdit chkCSF;
        private DevExpress.XtraEditors.CheckEdit chkLR;
        private DevExpress.XtraEditors.CheckEdit chkGLF;
        private DevExpress.XtraEditors.CheckEdit chkFYTJ;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button1;
        public RaldaZa.Framework.UIBase.cxTreeView tvCatalogs;
        private DevExpress.XtraEditors.CheckEdit chkZhdj;
        public System.Windows.Forms.ImageList imgList1;

        public 应用于其他工程窗体()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 当前文档上下文环境
        /// </summary>
        public IDocumentWorkspace Workspace
        {
            get { return _workspace; }
            set { this._workspace = value; }
        }

        /// <summary>
        /// 对应工程备忘数据集合
        /// </summary>
        public List<IMemento> Mementos
        {
            get { return _mementos; }
            set { _mementos = value; }
        }

        /// <summary>
        /// 数据初始化或者重新加载
        /// </summary>
        public void Init()
        {
            // Only the first GcCatalog in Mementos is used; with none, the workspace's active
            // catalog. Each node is keyed and labeled by Name and carries its Fxgc in Tag for
            // GetSelectFxgcs.
            var catalog = (Mementos ?? new List<IMemento>()).OfType<GcCatalog>().FirstOrDefault() ?? this.Workspace.ActiveCatalog;
            // Cleared first so that calling Init again rebuilds the list instead of appending
            // duplicate nodes.
            this.tvCatalogs.Nodes.Clear();
            catalog?.Fxgcs.ForEach(p =>
            {
                // The nodes are flat top-level entries using image index 0 of imgList1 for both
                // states.
                var treeNode = this.tvCatalogs.Nodes.Add(p.Name, p.Name, 0, 0);
                treeNode.Tag = p;
            });
        }

        /// <summary>
        /// Inner nodes are matched to a Fxgc of the catalog by their text and skipped when there is
        /// none. Leaves are recalculated only for the six fee detail tables named below.
        /// </summary>
        public void ReBuildCatalog(TreeNode node, GcCatalog catalog)
        {
            if (node.Nodes.Count > 0)
            {
                // The return inside this lambda skips only the current child, so a child whose
                // text matches no Fxgc keeps its old Tag and its subtree is not visited.
                node.Nodes.Cast<TreeNode>().Foreach(newNode =>
                {
                    var text = newNode.Text;
                    var fxgc = catalog.Fxgcs.FirstOrDefault(p => p.Name == text);

                    if (fxgc == null) return;

                    newNode.Tag = fxgc;

                    ReBuildCatalog(newNode, catalog);
                });
            }
            else
            {
                /*只针对需求中提到的费用明细做特殊处理*/
                if (node.Text != @"取费明细表" && node.Text != @"分部分项费用明细" && node.Text != @"措施项目费用明细" &&
                    node.Text != @"其他项目费用明细" && node.Text != @"甲供材料费表" && node.Text != @"乙供材料费表") return;

                // A leaf that was never matched to a Fxgc has nothing to recalculate.
                if (node.Tag == null) return;

                // If the workspace is not an ICalcer, the leaf is silently left uncalculated.
                var calcer = this.Workspace as ICalcer;
                if (calcer != null) calcer.CalcElement((Fxgc)node.Tag, true);
            }
        }

        public void CheckAllChildNodes(TreeNode treeNode, Boolean nodeChecked)
        {
            foreach (TreeNode node in treeNode.Nodes)
            {
                // Assigning Checked raises AfterCheck again, so the handler also runs for each
                // node changed here.
                node.Checked = nodeChecked;
                if (node.Nodes.Count > 0)
                {
                    // If the current node has child nodes, call the CheckAllChildsNodes method recursively.
                    this.CheckAllChildNodes(node, nodeChecked);
                }
            }
        }

        /// <summary>
        /// Setting Parent.Checked raises AfterCheck for the parent as well, so the handler's own
        /// rules run again on every ancestor changed here.
        /// </summary>
        public void CheckParentNode(TreeNode treeNode)
        {
            if (treeNode.Parent == null) return;

            // The parent first takes the child's state. At the 单位工程（取费选择） level it is then cleared
            // unless every child is checked, and the walk stops there.
            treeNode.Parent.Checked = treeNode.Checked;

            if (treeNode.Parent.Text == @"单位工程（取费选择）")
            {
                foreach (TreeNode node in treeNode.Parent.Nodes)
                {
                    if (!node.Checked)
                    {
                        treeNode.Parent.Checked = false;
                        return;
                    }
                }
            }
            else
            {
                CheckParentNode(treeNode.Parent);
            }
        }

        private void tvCatalogs_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (e.Node.Checked)
            {
                // Checking propagates upward only, and not from nodes directly under 单位工程（取费选择）.
                if (e.Node.Parent != null && e.Node.Parent.Text != @"单位工程（取费选择）") this.CheckParentNode(e.Node);
            }
            else
            {
                // Unchecking clears the whole subtree before ancestors are updated.
                CheckAllChildNodes(e.Node, false);
                if (e.Node.Parent != null && e.Node.Parent.Text != @"单位工程（取费选择）") this.CheckParentNode(e.Node);
            }

            // Apply needs at least one selected sub-project, and 对比 needs at least two.
            this.button1.Enabled = this.GetSelectFxgcs().Count > 0;
            // Computed separately from the previous line; each call walks the whole tree.
            this.button2.Enabled = this.GetSelectFxgcs().Count > 1;
        }

        /// <summary>
        /// 获取当前选择的分部分项列表
        /// </summary>
        /// <returns></returns>
        private List<Fxgc> GetSelectFxgcs()
        {
            // Depth-first, descending only into checked nodes, so a checked node under an
            // unchecked parent is not returned. Checked nodes without a Tag are walked but not
            // added.
            var list = new List<Fxgc>();

            // Declared as null before assignment so the lambda can call itself recursively through
            // the captured variable.
            Action<TreeNodeCollection> func = null;
            func = nodes =>
            {
                if (nodes == null || nodes.Count == 0) return;

                foreach (TreeNode node in nodes)
                {
                    if (!node.Checked) continue;

                    if (node.Tag != null) list.Add((Fxgc)node.Tag);

                    func(node.Nodes);
                }
            };

            func(this.tvCatalogs.Nodes);

            return list;
        }

        private void button2_Click(object sender, EventArgs e)
        {
            MessageBox.Show(@"别点我哦, 这个维度还没想好写啥。");
        }

        private void button1_Click(object sender, EventArgs e)
        {
            #region 初始化相关的变量

            // 获取选择项
            var fxgcs = GetSelectFxgcs();

            // 本工程（当前目录或其上第一个有综合单价表的目录）的综合单价表
            GcCatalog owner = this.Workspace.ActiveCatalog;
            // Climbs Parent links from the active catalog until one has a 综合单价 table. If none is
            // found, owner ends as null.
            while (owner != null && (owner.FyTables == null || !owner.FyTables.Any(p => p.IsZhdjTable())))
                owner = owner.Parent as GcCatalog;
            // First cannot throw here, because the loop stops only on a catalog that has such a
            // table.
            var zhdj = owner == null ? null : owner.FyTables.First(p => p.IsZhdjTable());
            // Returns without setting Tag, so nothing is changed and the form does not report that
            // Apply ran.
            if (zhdj == null || zhdj.FyItems == null) return;

            // 获取要更新的选项：勾选的费用名称；勾选综合单价时为全部费用
            var keys = new[] { this.chkSJ, this.chkGF, this.chkCSF, this.chkLR, this.chkGLF, this.chkFYTJ }
                .Where(p => p.Checked).Select(p => p.Properties.Caption).ToList();
            // Matches by substring of MC against the captions. For example, an item named 企业管理费 is
            // selected when 管理费 is checked. A null MC counts as empty, so such an item is only
            // selected when 综合单价 is checked.
            Func<FyItem, bool> selected = item => this.chkZhdj.Checked || keys.Any(k => (item.MC ?? "").Contains(k));

            #endregion

            #region 更新属性值

            // 选择的各分项工程的综合单价表中与本工程同一费用代号的费用取本工程的费率（一步撤销），再计算该分项工程
            var mementos = new List<IMemento>();
            fxgcs.ForEach(fxgc =>
            {
                var own = fxgc.FyTables == null ? null : fxgc.FyTables.FirstOrDefault(p => p.IsZhdjTable());
                // Skips sub-projects without a table, and skips the source table itself so it
                // never copies onto itself.
                if (own == null || own.FyItems == null || own == zhdj) return;
                own.FyItems.ToList().Where(selected).Foreach(item =>
                {
                    // The first source item with the same non-empty BL wins. For example, own item
                    // BL F1 FL 5 with source F1 FL 3 makes the own FL 3.
                    var same = zhdj.FyItems.ToList().FirstOrDefault(p => p.BL == item.BL && !string.IsNullOrEmpty(p.BL));
                    // Equal rates create no memento, so the undo step holds only real changes.
                    if (same == null || same.FL == item.FL) return;
                    var memento = new ElementPropSetMemento(item.Document, MementoKind.DataChange);
                    // Store runs before FL is assigned so the memento keeps the old rate.
                    memento.Store(item);
                    mementos.Add(memento);
                    item.FL = same.FL;
                });
                var calcer = this.Workspace as ICalcer;
                // Each selected sub-project is recalculated, even when none of its rates changed.
                if (calcer != null) calcer.CalcElement(fxgc, true);
            });
            var documentWorkspace = this.Workspace as DocumentWorkspace;
            // All changes from every sub-project go into one undo entry named by the form title.
            // Without a DocumentWorkspace the rates still change but nothing is recorded.
            if (documentWorkspace != null)
                documentWorkspace.RecordMementos(this.Text, mementos);

            #endregion

            // Marks that Apply ran.
            this.Tag = true;
        }

        protected override void Dispose(bool disposing)
        {
            // components owns imgList1, which was created with this container.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both buttons start disabled; only tvCatalogs_AfterCheck, wired below, enables them.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkSJ = new DevExpress.XtraEditors.CheckEdit();
            this.chkGF = new DevExpress.XtraEditors.CheckEdit();
            this.chkCSF = new DevExpress.XtraEditors.CheckEdit();
            this.chkLR = new DevExpress.XtraEditors.CheckEdit();
            this.chkGLF = new DevExpress.XtraEditors.CheckEdit();
            this.chkFYTJ = new DevExpress.XtraEditors.CheckEdit();
            this.chkZhdj = new DevExpress.XtraEditors.CheckEdit();
            this.panel1 = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.tvCatalogs = new RaldaZa.Framework.UIBase.cxTreeView();
            this.imgList1 = new System.Windows.Forms.ImageList(this.components);
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkSJ);
            this.groupBox1.Controls.Add(this.chkGF);
            this.groupBox1.Controls.Add(this.chkCSF);
            this.groupBox1.Controls.Add(this.chkLR);
            this.groupBox1.Controls.Add(this.chkGLF);
            this.groupBox1.Controls.Add(this.chkFYTJ);
            this.groupBox1.Controls.Add(this.chkZhdj);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(484, 80);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "应用内容";
            // 
            // chkSJ
            // 
            this.chkSJ.Location = new System.Drawing.Point(12, 22);
            this.chkSJ.Name = "chkSJ";
            this.chkSJ.Properties.Caption = "税金";
            this.chkSJ.Size = new System.Drawing.Size(100, 19);
            this.chkSJ.TabIndex = 0;
            // 
            // chkGF
            // 
            this.chkGF.Location = new System.Drawing.Point(130, 22);
            this.chkGF.Name = "chkGF";
            this.chkGF.Properties.Caption = "规费";
            this.chkGF.Size = new System.Drawing.Size(100, 19);
            this.chkGF.TabIndex = 1;
            // 
            // chkCSF
            // 
            this.chkCSF.Location = new System.Drawing.Point(248, 22);
            this.chkCSF.Name = "chkCSF";
            this.chkCSF.Properties.Caption = "措施费";
            this.chkCSF.Size = new System.Drawing.Size(100, 19);
            this.chkCSF.TabIndex = 2;
            // 
            // chkLR
            // 
            this.chkLR.Location = new System.Drawing.Point(366, 22);
            this.chkLR.Name = "chkLR";
            this.chkLR.Properties.Caption = "利润";
            this.chkLR.Size = new System.Drawing.Size(100, 19);
            this.chkLR.TabIndex = 3;
            // 
            // chkGLF
            // 
            this.chkGLF.Location = new System.Drawing.Point(12, 50);
            this.chkGLF.Name = "chkGLF";
            this.chkGLF.Properties.Caption = "管理费";
            this.chkGLF.Size = new System.Drawing.Size(100, 19);
            this.chkGLF.TabIndex = 4;
            // 
            // chkFYTJ
            // 
            this.chkFYTJ.Location = new System.Drawing.Point(130, 50);
            this.chkFYTJ.Name = "chkFYTJ";
            this.chkFYTJ.Properties.Caption = "费用调整";
            this.chkFYTJ.Size = new System.Drawing.Size(100, 19);
            this.chkFYTJ.TabIndex = 5;
            // 
            // chkZhdj
            // 
            this.chkZhdj.Location = new System.Drawing.Point(248, 50);
            this.chkZhdj.Name = "chkZhdj";
            this.chkZhdj.Properties.Caption = "综合单价";
            this.chkZhdj.Size = new System.Drawing.Size(100, 19);
            this.chkZhdj.TabIndex = 6;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.button1);
            this.panel1.Controls.Add(this.button2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 421);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(484, 40);
            this.panel1.TabIndex = 2;
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.Enabled = false;
            this.button1.Location = new System.Drawing.Point(316, 8);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 25);
            this.button1.TabIndex = 0;
            this.button1.Text = "应用";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button2.Enabled = false;
            this.button2.Location = new System.Drawing.Point(397, 8);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 25);
            this.button2.TabIndex = 1;
            this.button2.Text = "对比";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.tvCatalogs);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(0, 80);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(484, 341);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "选择工程";
            // 
            // tvCatalogs
            // 
            this.tvCatalogs.CheckBoxes = true;
            this.tvCatalogs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvCatalogs.ImageList = this.imgList1;
            this.tvCatalogs.Name = "tvCatalogs";
            this.tvCatalogs.TabIndex = 0;
            this.tvCatalogs.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tvCatalogs_AfterCheck);
            // 
            // imgList1
            // 
            this.imgList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imgList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imgList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // 应用于其他工程窗体
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 461);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.groupBox1);
            this.Name = "应用于其他工程窗体";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "应用于其他工程";
            this.groupBox1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

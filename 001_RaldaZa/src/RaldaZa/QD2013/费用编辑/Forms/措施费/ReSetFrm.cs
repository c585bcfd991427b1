/*
 * Lists each project, with its direct child catalogs that hold a level-3 ZCFY fee item, as a
 * checkable tree and reports the choice back to the caller. Checking a node cascades to all its
 * children and recomputes its ancestors; the AfterCheck handler is attached in Init and detached
 * in Dispose. After an OK result the caller reads GetCheckCatalogs and OnlyResetMainFee.
 */
using RaldaZa.QD2013.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace RaldaZa.QD2013.费用编辑.Forms.措施费
{
    public class ReSetFrm : global::费用编辑.Forms.BaseFeeForm
    {
        /// <summary>
        /// Setting Checked inside the handler raises AfterCheck again, so this flag makes those
        /// nested events return at once.
        /// </summary>
        private bool _CascadeEvent = true;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.TreeView treeList1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.CheckBox chkOnlyResetMainFee;

        public IDocumentWorkspace _DocumentWorkspace { get; set; }

        /// <summary>
        /// 重设措施项目
        /// </summary>
        /// <param name="workspace"></param>
        public ReSetFrm(IDocumentWorkspace workspace)
        {
            InitializeComponent();
            _DocumentWorkspace = workspace;
            Init();
        }

        /// <summary>
        /// 是否仅仅只调整主措施费
        /// </summary>
        public bool OnlyResetMainFee
        {
            get { return chkOnlyResetMainFee.Checked; }
            set { chkOnlyResetMainFee.Checked = value; }
        }

        /// <summary>
        /// 确定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOk_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 获取选中的分部
        /// </summary>
        /// <returns></returns>
        public IEnumerable<GcCatalog> GetCheckCatalogs()
        {
            // Walks the tree depth-first, parent before children; project nodes carry no Tag, so
            // only checked catalog nodes are returned.
            List<GcCatalog> glist = new List<GcCatalog>();
            // Declared null first so the lambda can call itself for each node's children.
            Action<TreeNodeCollection> action = null;
            action = collection =>
            {
                foreach (TreeNode node in collection)
                {
                    if (node.Checked && node.Tag is GcCatalog)
                    {
                        glist.Add((GcCatalog)node.Tag);
                    }
                    action(node.Nodes);
                }
            };
            action(treeList1.Nodes);
            return glist;
        }
        #region 初始化组件

        /// <summary>
        /// 初始化树
        /// </summary>
        private void Init()
        {
            treeList1.AfterCheck += treeList1_AfterCheck;
            foreach (var pro in _DocumentWorkspace.Projects)
            {
                // Tracks whether any catalog qualified; a project with none is removed again after
                // its node was added.
                bool flag = false;
                var tNode = new System.Windows.Forms.TreeNode(pro.Name);
                treeList1.Nodes.Add(tNode);
                foreach (GcCatalog catalog in pro.ProjectChildren.OfType<GcCatalog>())
                {
                    if (catalog.FeeItems.Exists(a => ProjectCategorys.ZcfyCategorys.IsZCFY_Level3(a.FYBM, a.FXGCBJ)))
                    {
                        var node = new System.Windows.Forms.TreeNode(catalog.Name);
                        node.Tag = catalog;
                        tNode.Nodes.Add(node);
                        flag = true;
                    }
                }

                if (!flag)
                {
                    treeList1.Nodes.Remove(tNode);
                }
            }
            // When a single project is left, its node is scrolled into view.
            if (treeList1.Nodes.Count == 1)
            {
                treeList1.Nodes[0].EnsureVisible();
            }
        }

        private void UnInit()
        {
            treeList1.AfterCheck -= treeList1_AfterCheck;
        }

        #endregion
        /// <summary>
        /// 选中孩子节点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeList1_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            if (this._CascadeEvent)
            {
                // For example, checking a project checks all its catalogs; unchecking one catalog
                // then unchecks the project, since its children are no longer all checked.
                this._CascadeEvent = false;
                CheckAllChildNodes(e.Node, e.Node.Checked);
                CheckParentNode(e.Node);
                this._CascadeEvent = true;
            }
        }

        #region 级联操作：选中子节点,选中父节点

        private static void CheckAllChildNodes(System.Windows.Forms.TreeNode pn, bool IsChecked)
        {
            foreach (System.Windows.Forms.TreeNode child in pn.Nodes)
            {
                child.Checked = IsChecked;
                CheckAllChildNodes(child, IsChecked);
            }
        }

        /// <summary>
        /// A parent is checked only when every child is checked, and the rule is reapplied upward
        /// to the root.
        /// </summary>
        private static void CheckParentNode(System.Windows.Forms.TreeNode curNode)
        {
            var parent = curNode.Parent;
            if (parent == null)
            {
                return;
            }
            bool allChecked = true;
            foreach (System.Windows.Forms.TreeNode sibling in parent.Nodes)
            {
                if (!sibling.Checked)
                {
                    allChecked = false;
                    break;
                }
            }
            parent.Checked = allChecked;
            CheckParentNode(parent);
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Detaches the AfterCheck handler before the components are disposed.
                UnInit();
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnOk = new System.Windows.Forms.Button();
            this.treeList1 = new System.Windows.Forms.TreeView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.chkOnlyResetMainFee = new System.Windows.Forms.CheckBox();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeList1
            // 
            this.treeList1.CheckBoxes = true;
            this.treeList1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeList1.Name = "treeList1";
            // 
            // chkOnlyResetMainFee
            // 
            this.chkOnlyResetMainFee.AutoSize = true;
            this.chkOnlyResetMainFee.Dock = System.Windows.Forms.DockStyle.Left;
            this.chkOnlyResetMainFee.Name = "chkOnlyResetMainFee";
            this.chkOnlyResetMainFee.Text = "仅调整主措施费";
            // 
            // btnOk
            // 
            this.btnOk.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "确定";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.chkOnlyResetMainFee);
            this.panel1.Controls.Add(this.btnOk);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Height = 36;
            this.panel1.Name = "panel1";
            // 
            // ReSetFrm
            // 
            this.Controls.Add(this.treeList1);
            this.Controls.Add(this.panel1);
            this.Name = "ReSetFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}

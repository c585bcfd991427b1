using RaldaZa.QD2013.Model;
using RaldaZa.Framework.Core;
using RaldaZa.UIControl;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace RaldaZa.QD2013.WorkSpace.Forms
{
    /// <summary>
    /// The dialog shows catalogs in two trees, LtvCatalog on the left and RtvCatalog on the right.
    /// </summary>
    public class CatalogStructAdjuctFrm : Form
    {
        private readonly IDocumentWorkspace workspace;
        private Document _docNew;
        private Document curDocument;
        private Document oldDocument;
        /// <summary>
        /// The list holds catalog data; the TreeView LtvCatalog differs from it only by the
        /// trailing s.
        /// </summary>
        private List<GcCatalog> LtvCatalogs;
        /// <summary>
        /// Stores the reference it is given; nothing here copies the document, so edits through the
        /// dialog reach the caller's object.
        /// </summary>
        public Document CurDocument
        {
            get => curDocument;
            set => curDocument = value;
        }
        private Document oldCurDocument
        {
            get => oldDocument;
            set => oldDocument = value;
        }
        private Document Rdocument;
        private int _lockNotifySelectTreeNode;
        private IContainer components;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem 导入ExcelToolStripMenuItem;
        private ToolStripMenuItem 增加单项工程ToolStripMenuItem;
        private ToolStripMenuItem 增加单位工程ToolStripMenuItem;
        private ToolStripMenuItem 增加分项工程ToolStripMenuItem;
        private ToolStripMenuItem 节点重命名ToolStripMenuItem;
        private ToolStripMenuItem 剪切ToolStripMenuItem;
        private ToolStripMenuItem 复制ToolStripMenuItem;
        private ToolStripMenuItem 粘贴ToolStripMenuItem;
        private ToolStripMenuItem 删除ToolStripMenuItem;
        private Panel panelLeft;
        private TreeView LtvCatalog;
        private Panel panelRight;
        private TreeView RtvCatalog;
        private Panel panel7;
        private cxSplitter cxSplitter1;
        private Panel panelMiddle;
        private cxSplitter cxSplitter2;
        private Panel panel1;
        private Button btnSave;
        private Button btnDown;
        private Button btnUp;
        private Button btnShowMb;
        private Panel panel2;
        private Button btnApply;
        private ContextMenuStrip operateMenu;
        private ToolStripMenuItem tsmiDel;
        private ToolStripMenuItem tsmiRename;

        /// <summary>
        /// The dialog on the workspace's project: its catalogs in LtvCatalog, whose menu adds, renames, cuts, copies,
        /// pastes and deletes them; each change is a step of the workspace's history.
        /// </summary>
        public CatalogStructAdjuctFrm(IDocumentWorkspace workspace)
        {
            this.workspace = workspace;
            this.CurDocument = workspace.Document;
            this.InitializeComponent();
            this.LoadCatalogs(workspace.ActiveCatalog);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.contextMenuStrip1 = new ContextMenuStrip(this.components) { Name = "contextMenuStrip1" };
            // A command's item carries its name; 增加单位工程 adds the next level (目录.增加子目录) to the single project.
            this.增加单项工程ToolStripMenuItem = new ToolStripMenuItem("增加单项工程") { Name = "增加单项工程ToolStripMenuItem", Tag = "目录.增加单项工程" };
            this.增加单位工程ToolStripMenuItem = new ToolStripMenuItem("增加单位工程") { Name = "增加单位工程ToolStripMenuItem", Tag = "目录.增加子目录" };
            this.增加分项工程ToolStripMenuItem = new ToolStripMenuItem("增加分项工程") { Name = "增加分项工程ToolStripMenuItem", Tag = "目录.增加分项工程" };
            this.节点重命名ToolStripMenuItem = new ToolStripMenuItem("节点重命名") { Name = "节点重命名ToolStripMenuItem" };
            this.剪切ToolStripMenuItem = new ToolStripMenuItem("剪切") { Name = "剪切ToolStripMenuItem", Tag = "目录.剪切" };
            this.复制ToolStripMenuItem = new ToolStripMenuItem("复制") { Name = "复制ToolStripMenuItem", Tag = "目录.复制" };
            this.粘贴ToolStripMenuItem = new ToolStripMenuItem("粘贴") { Name = "粘贴ToolStripMenuItem", Tag = "目录.粘贴" };
            this.删除ToolStripMenuItem = new ToolStripMenuItem("删除") { Name = "删除ToolStripMenuItem", Tag = "目录.删除" };
            foreach (ToolStripMenuItem item in new[] { this.增加单项工程ToolStripMenuItem, this.增加单位工程ToolStripMenuItem, this.增加分项工程ToolStripMenuItem,
                this.剪切ToolStripMenuItem, this.复制ToolStripMenuItem, this.粘贴ToolStripMenuItem, this.删除ToolStripMenuItem })
                item.Click += this.CommandItem_Click;
            this.节点重命名ToolStripMenuItem.Click += (sender, e) => { if (this.LtvCatalog.SelectedNode != null) this.LtvCatalog.SelectedNode.BeginEdit(); };
            this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] { this.增加单项工程ToolStripMenuItem, this.增加单位工程ToolStripMenuItem, this.增加分项工程ToolStripMenuItem,
                this.节点重命名ToolStripMenuItem, new ToolStripSeparator(), this.剪切ToolStripMenuItem, this.复制ToolStripMenuItem, this.粘贴ToolStripMenuItem, this.删除ToolStripMenuItem });

            this.LtvCatalog = new TreeView { Name = "LtvCatalog", Dock = DockStyle.Fill, HideSelection = false, LabelEdit = true, ContextMenuStrip = this.contextMenuStrip1 };
            this.LtvCatalog.AfterLabelEdit += this.LtvCatalog_AfterLabelEdit;
            // A right click picks the node the menu then works on.
            this.LtvCatalog.NodeMouseClick += (sender, e) => this.LtvCatalog.SelectedNode = e.Node;
            this.panelLeft = new Panel { Name = "panelLeft", Dock = DockStyle.Fill };
            this.panelLeft.Controls.Add(this.LtvCatalog);

            this.btnUp = new Button { Name = "btnUp", Text = "上移", Width = 75 };
            this.btnDown = new Button { Name = "btnDown", Text = "下移", Width = 75 };
            this.btnSave = new Button { Name = "btnSave", Text = "关闭", Width = 75, DialogResult = DialogResult.OK };
            this.btnUp.Click += (sender, e) => this.MoveSelected(-1);
            this.btnDown.Click += (sender, e) => this.MoveSelected(1);
            this.panel1 = new FlowLayoutPanel { Name = "panel1", Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
            this.panel1.Controls.AddRange(new Control[] { this.btnSave, this.btnDown, this.btnUp });

            this.Controls.Add(this.panelLeft);
            this.Controls.Add(this.panel1);
            this.AcceptButton = this.btnSave;
            this.ClientSize = new System.Drawing.Size(420, 480);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "CatalogStructAdjuctFrm";
            this.Text = "项目结构调整";
        }

        /// <summary>
        /// Shows the project's catalogs (the project as 总工程, under it its single projects, their unit projects and
        /// sub-item works), all open, the node of catalog selected.
        /// </summary>
        private void LoadCatalogs(GcCatalog catalog)
        {
            this.LtvCatalog.BeginUpdate();
            this.LtvCatalog.Nodes.Clear();
            if (this.CurDocument != null)
                this.LtvCatalog.Nodes.Add(this.NewNode(this.CurDocument, this.workspace.GetFriendlyName()));
            this.LtvCatalog.ExpandAll();
            this.LtvCatalog.EndUpdate();
            this.LtvCatalog.SelectedNode = this.FindNode(this.LtvCatalog.Nodes, catalog ?? this.CurDocument);
        }

        private TreeNode NewNode(GcCatalog catalog, string text)
        {
            var node = new TreeNode(text) { Tag = catalog };
            foreach (GcCatalog child in catalog.Catalogs)
                node.Nodes.Add(this.NewNode(child, child.Name));
            return node;
        }

        private TreeNode FindNode(TreeNodeCollection nodes, GcCatalog catalog)
        {
            foreach (TreeNode node in nodes)
            {
                TreeNode found = node.Tag == catalog ? node : this.FindNode(node.Nodes, catalog);
                if (found != null)
                    return found;
            }
            return null;
        }

        private GcCatalog SelectedCatalog
        {
            get { return this.LtvCatalog.SelectedNode == null ? null : this.LtvCatalog.SelectedNode.Tag as GcCatalog; }
        }

        /// <summary>
        /// Runs the item's catalog command on the selected catalog (增加单位工程 on its single project; nothing without
        /// one) through the workspace's runner, and shows the catalogs again.
        /// </summary>
        private void CommandItem_Click(object sender, EventArgs e)
        {
            TreeNode node = this.LtvCatalog.SelectedNode;
            if (sender == this.增加单位工程ToolStripMenuItem)
                while (node != null && !(node.Tag is Dxgc))
                    node = node.Parent;
            if (node == null)
                return;
            this.workspace.ActiveCatalog = (GcCatalog)node.Tag;
            this.workspace.Runer.PerformAction(this.workspace.ActionFactory.NewAction((string)((ToolStripItem)sender).Tag, 0));
            this.LoadCatalogs(this.workspace.ActiveCatalog);
        }

        /// <summary>
        /// A name typed into a node (节点重命名) is its catalog's name.
        /// </summary>
        private void LtvCatalog_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            GcCatalog catalog = e.Node.Tag as GcCatalog;
            if (e.Label == null || catalog == null || catalog == this.CurDocument || e.Label == catalog.Name)
            {
                e.CancelEdit = true;
                return;
            }
            string name = e.Label, old = catalog.Name;
            this.RunStep("重命名", () => catalog.Name = name, () => catalog.Name = old);
        }

        /// <summary>
        /// 上移/下移: the selected catalog moves one place among its siblings (the first stays first, the last last).
        /// </summary>
        private void MoveSelected(int step)
        {
            TreeNode node = this.LtvCatalog.SelectedNode;
            GcCatalog catalog = this.SelectedCatalog;
            if (catalog == null || node.Parent == null || node.Index + step < 0 || node.Index + step >= node.Parent.Nodes.Count)
                return;
            this.RunStep(step < 0 ? "上移" : "下移", () => catalog.MoveTo(step), () => catalog.MoveTo(-step));
            this.LoadCatalogs(catalog);
        }

        /// <summary>
        /// One step of the workspace's history: change is done, its undo does back; either way the catalogs are shown
        /// again in the project window.
        /// </summary>
        private void RunStep(string name, Action change, Action back)
        {
            this.workspace.Runer.PerformAction(w =>
            {
                var memento = new SingleCmdMemento { Text = name, Workspace = w };
                Action<Action> put = action =>
                {
                    action();
                    w.Document.DirtyFlags.Dirty = true;
                    w.RefreshActiveExpansionView();
                };
                put(change);
                memento.UndoAction = (x, h) => put(back);
                memento.RedoAction = (ref ApplyCommand e) => { put(change); e.Data = memento; };
                return memento;
            }, false);
        }

        private void btnLoadGcCatalog_Click(object sender, EventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Whether the dialog is opened to pick catalogs (true) or to adjust the structure (false).
        /// </summary>
        public bool IsSelectMode { get; set; }
    }

}

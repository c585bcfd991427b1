using RaldaZa.QD2013.Model;
using RaldaZa.Framework.Core;
using RaldaZa.UIControl;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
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
        /// pastes and deletes them; each change is a step of the workspace's history. RtvCatalog shows the catalogs of a
        /// template or another project file (显示模板) or of a workbook (导入Excel); 应用 puts the ticked ones into the project.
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

            // The right side: the other catalogs, ticked to be applied; its menu reads a workbook, renames and deletes.
            this.operateMenu = new ContextMenuStrip(this.components) { Name = "operateMenu" };
            this.导入ExcelToolStripMenuItem = new ToolStripMenuItem("导入Excel") { Name = "导入ExcelToolStripMenuItem" };
            this.tsmiRename = new ToolStripMenuItem("重命名") { Name = "tsmiRename" };
            this.tsmiDel = new ToolStripMenuItem("删除") { Name = "tsmiDel" };
            this.导入ExcelToolStripMenuItem.Click += this.导入ExcelToolStripMenuItem_Click;
            this.tsmiRename.Click += (sender, e) => { if (this.RtvCatalog.SelectedNode != null && this.RtvCatalog.SelectedNode.Parent != null) this.RtvCatalog.SelectedNode.BeginEdit(); };
            this.tsmiDel.Click += this.tsmiDel_Click;
            this.operateMenu.Items.AddRange(new ToolStripItem[] { this.导入ExcelToolStripMenuItem, this.tsmiRename, this.tsmiDel });
            this.RtvCatalog = new TreeView { Name = "RtvCatalog", Dock = DockStyle.Fill, HideSelection = false, LabelEdit = true, CheckBoxes = true, ContextMenuStrip = this.operateMenu };
            this.RtvCatalog.NodeMouseClick += (sender, e) => this.RtvCatalog.SelectedNode = e.Node;
            this.RtvCatalog.AfterCheck += this.RtvCatalog_AfterCheck;
            this.RtvCatalog.AfterLabelEdit += this.RtvCatalog_AfterLabelEdit;
            this.btnShowMb = new Button { Name = "btnShowMb", Text = "显示模板", Width = 90 };
            this.btnShowMb.Click += this.btnLoadGcCatalog_Click;
            this.panel2 = new FlowLayoutPanel { Name = "panel2", Dock = DockStyle.Top, Height = 34 };
            this.panel2.Controls.Add(this.btnShowMb);
            this.panelRight = new Panel { Name = "panelRight", Dock = DockStyle.Right, Width = 260 };
            this.panelRight.Controls.Add(this.RtvCatalog);
            this.panelRight.Controls.Add(this.panel2);

            this.btnApply = new Button { Name = "btnApply", Text = "<< 应用", Width = 80, Top = 120, Left = 5 };
            this.btnApply.Click += this.btnApply_Click;
            this.panelMiddle = new Panel { Name = "panelMiddle", Dock = DockStyle.Right, Width = 90 };
            this.panelMiddle.Controls.Add(this.btnApply);
            this.cxSplitter1 = new cxSplitter { Name = "cxSplitter1", Dock = DockStyle.Right };
            this.cxSplitter2 = new cxSplitter { Name = "cxSplitter2", Dock = DockStyle.Right };
            this.panel7 = new Panel { Name = "panel7", Dock = DockStyle.Fill };
            this.panel7.Controls.AddRange(new Control[] { this.panelLeft, this.cxSplitter1, this.panelMiddle, this.cxSplitter2, this.panelRight });

            this.btnUp = new Button { Name = "btnUp", Text = "上移", Width = 75 };
            this.btnDown = new Button { Name = "btnDown", Text = "下移", Width = 75 };
            this.btnSave = new Button { Name = "btnSave", Text = "关闭", Width = 75, DialogResult = DialogResult.OK };
            this.btnUp.Click += (sender, e) => this.MoveSelected(-1);
            this.btnDown.Click += (sender, e) => this.MoveSelected(1);
            this.panel1 = new FlowLayoutPanel { Name = "panel1", Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
            this.panel1.Controls.AddRange(new Control[] { this.btnSave, this.btnDown, this.btnUp });

            this.Controls.Add(this.panel7);
            this.Controls.Add(this.panel1);
            this.AcceptButton = this.btnSave;
            this.ClientSize = new System.Drawing.Size(780, 480);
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
            string name = e.Label;
            this.workspace.Runer.PerformElementChange(catalog, c => c.Name = name);
            this.workspace.RefreshActiveExpansionView();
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
            if (this.workspace.Runer.PerformElementMoveTo(catalog, step))
                this.workspace.RefreshActiveExpansionView();
            this.LoadCatalogs(catalog);
        }

        /// <summary>
        /// 显示模板: the catalogs of a template, or of any other project file, chosen in a file dialog that opens in the
        /// templates' folder (those 新建工程 reads), are shown in the right tree.
        /// </summary>
        private void btnLoadGcCatalog_Click(object sender, EventArgs e)
        {
            string folder = System.IO.Path.GetDirectoryName(Document1.DefModeTemplate);
            using (var dialog = new OpenFileDialog { Title = "显示模板", Filter = "工程模板|*" + FileExtension.Document_Ex, InitialDirectory = folder })
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                Document document = DocumentUtils.Load(dialog.FileName);
                if (document != null)
                    this.ShowRight(document, System.IO.Path.GetFileNameWithoutExtension(dialog.FileName));
            }
        }

        /// <summary>
        /// 导入Excel: the first sheet of a workbook, under its heading row, names 单项工程, 单位工程 and 分项工程 in its first
        /// three columns; a name stands under the last one named in the column before it, a name already there is that
        /// catalog. The catalogs, a new project's (_docNew), are shown in the right tree.
        /// </summary>
        private void 导入ExcelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (var dialog = new OpenFileDialog { Title = "导入Excel", Filter = "Excel文件|*.xlsx;*.xls" })
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                System.Data.DataSet book = RaldaZa.QD2013.Utils.Excel.ExcelHelper.ReadExcelHeavy(dialog.FileName);
                if (book == null || book.Tables.Count == 0)
                {
                    MessageBox.Show(this, "不能读取工作簿：" + dialog.FileName, "导入Excel");
                    return;
                }
                this._docNew = new Document();
                var last = new GcCatalog[3];
                foreach (System.Data.DataRow row in book.Tables[0].Rows)
                    for (int level = 0; level < 3 && level < row.Table.Columns.Count; level++)
                    {
                        string name = Convert.ToString(row[level]).Trim();
                        GcCatalog parent = level == 0 ? this._docNew : last[level - 1];
                        if (name.Length == 0 || parent == null)
                            continue;
                        last[level] = parent.Catalogs.Cast<GcCatalog>().FirstOrDefault(c => c.Name == name);
                        if (last[level] == null)
                            (last[level] = parent.Add()).Name = name;
                        if (level < 2)
                            last[level + 1] = null;
                    }
                this.ShowRight(this._docNew, System.IO.Path.GetFileNameWithoutExtension(dialog.FileName));
            }
        }

        /// <summary>
        /// The right tree shows the document's catalogs (Rdocument), all open.
        /// </summary>
        private void ShowRight(Document document, string text)
        {
            this.Rdocument = document;
            this.RtvCatalog.BeginUpdate();
            this.RtvCatalog.Nodes.Clear();
            this.RtvCatalog.Nodes.Add(this.NewNode(document, text));
            this.RtvCatalog.ExpandAll();
            this.RtvCatalog.EndUpdate();
        }

        /// <summary>
        /// A ticked node ticks its sub-catalogs, an unticked one clears them.
        /// </summary>
        private void RtvCatalog_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (this._lockNotifySelectTreeNode > 0)
                return;
            this._lockNotifySelectTreeNode++;
            try
            {
                this.Tick(e.Node.Nodes, e.Node.Checked);
            }
            finally
            {
                this._lockNotifySelectTreeNode--;
            }
        }

        private void Tick(TreeNodeCollection nodes, bool ticked)
        {
            foreach (TreeNode node in nodes)
            {
                node.Checked = ticked;
                this.Tick(node.Nodes, ticked);
            }
        }

        /// <summary>
        /// 重命名 on the right: the name typed is that catalog's, which a copy applied takes along.
        /// </summary>
        private void RtvCatalog_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            GcCatalog catalog = e.Node.Tag as GcCatalog;
            if (e.Label == null || catalog == null || catalog == this.Rdocument)
                e.CancelEdit = true;
            else
                catalog.Name = e.Label;
        }

        /// <summary>
        /// 删除 on the right: the selected catalog leaves the right tree's document (the project keeps its own).
        /// </summary>
        private void tsmiDel_Click(object sender, EventArgs e)
        {
            TreeNode node = this.RtvCatalog.SelectedNode;
            if (node == null || node.Parent == null)
                return;
            ((GcCatalog)node.Parent.Tag).GetCatalogs().Remove((GcCatalog)node.Tag);
            node.Remove();
        }

        /// <summary>
        /// 应用: a copy of each catalog ticked in the right tree (with its ticked sub-catalogs only) goes into the project as
        /// the last child of the catalog selected on the left, or of the nearest one above it that holds its kind; all as
        /// one step of the history, which 工程.撤销 takes back. Nothing ticked fits: the user is told.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            var copies = new List<Tuple<GcCatalog, GcCatalog>>();
            foreach (TreeNode node in this.RtvCatalog.Nodes)
                this.TickedCopies(node.Nodes, copies);
            if (copies.Count == 0)
            {
                MessageBox.Show(this, "请在右侧勾选可放在左侧所选目录（或其上级）下的目录", "应用");
                return;
            }
            this.workspace.Runer.PerformAction(w =>
            {
                var memento = new SingleCmdMemento { Text = "应用", Workspace = w };
                PutCopies(w, copies, true);
                copies.ForEach(copy => copy.Item2.AfterPaste());
                memento.UndoAction = (x, h) => PutCopies(x, copies, false);
                memento.RedoAction = (ref ApplyCommand a) => { PutCopies(a.Workspace, copies, true); a.Data = memento; };
                return memento;
            }, false);
            this.LoadCatalogs(this.workspace.ActiveCatalog);
        }

        /// <summary>
        /// The top ticked nodes among nodes, each a copy with the catalog of the left that takes it (copies of the ones
        /// that no catalog above the selected one holds are left out).
        /// </summary>
        private void TickedCopies(TreeNodeCollection nodes, List<Tuple<GcCatalog, GcCatalog>> copies)
        {
            foreach (TreeNode node in nodes)
            {
                if (!node.Checked)
                {
                    this.TickedCopies(node.Nodes, copies);
                    continue;
                }
                GcCatalog copy = (GcCatalog)((GcCatalog)node.Tag).DeepClone();
                LeaveTicked(copy, node);
                TreeNode place = this.LtvCatalog.SelectedNode ?? (this.LtvCatalog.Nodes.Count > 0 ? this.LtvCatalog.Nodes[0] : null);
                while (place != null && ((GcCatalog)place.Tag).GetItemType() != copy.GetType())
                    place = place.Parent;
                if (place != null)
                    copies.Add(Tuple.Create((GcCatalog)place.Tag, copy));
            }
        }

        /// <summary>
        /// The copy of the node's catalog keeps the sub-catalogs ticked under the node.
        /// </summary>
        private static void LeaveTicked(GcCatalog copy, TreeNode node)
        {
            for (int i = node.Nodes.Count - 1; i >= 0; i--)
                if (!node.Nodes[i].Checked)
                    copy.GetCatalogs().RemoveAt(i);
                else
                    LeaveTicked(copy.GetCatalogs()[i], node.Nodes[i]);
        }

        /// <summary>
        /// Puts the copies into their catalogs (tied to the project, as a pasted catalog; the last becomes active) or
        /// takes them out (the first one's catalog becomes active); the project window shows its catalogs again.
        /// </summary>
        private static void PutCopies(IDocumentWorkspace workspace, List<Tuple<GcCatalog, GcCatalog>> copies, bool putIn)
        {
            foreach (Tuple<GcCatalog, GcCatalog> copy in copies)
            {
                if (!putIn)
                {
                    copy.Item1.GetCatalogs().Remove(copy.Item2);
                    continue;
                }
                copy.Item2.ChangeDocument(workspace.Document, DocumentChange.ChangeOwner, copy.Item2.LX);
                copy.Item1.Add(copy.Item2);
            }
            workspace.ActiveCatalog = putIn ? copies[copies.Count - 1].Item2 : copies[0].Item1;
            App.CatalogCommands.CatalogCommand.CatalogsChanged(workspace);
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

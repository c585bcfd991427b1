using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013.Model;
using RaldaZa.UIControl;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// The view of the project catalog (工程目录) beside a document workspace's pages: the document's
    /// catalog tree (总工程, 单项工程, 单位工程, 分项工程); the focused catalog is the workspace's active one.
    /// </summary>
    public class GcCatalogView : UserControl
    {
        /// <summary>
        /// 目录树: each node's tag is its catalog
        /// </summary>
        public cxTreeList tlCatalogs;

        private readonly DocumentWorkspace _workspace;

        /// <summary>
        /// Set while the tree is filled or follows the workspace: its focus changes make no catalog active.
        /// </summary>
        private int _refreshLock;

        public GcCatalogView(DocumentWorkspace workspace)
        {
            this._workspace = workspace;
            this.tlCatalogs = new cxTreeList();
            this.tlCatalogs.Name = "tlCatalogs";
            this.tlCatalogs.Dock = DockStyle.Fill;
            this.tlCatalogs.AddColumn("工程名称", "Name", 200, false);
            this.tlCatalogs.FocusedNodeChanged += this.tlCatalogs_FocusedNodeChanged;
            this.tlCatalogs.AfterExpand += this.tlCatalogs_AfterExpandOrCollapse;
            this.tlCatalogs.AfterCollapse += this.tlCatalogs_AfterExpandOrCollapse;
            // The right-click menu: the catalog commands (目录.*), on the focused catalog (a right click focuses it).
            this.cmsCatalogs = new ContextMenuStrip { Name = "cmsCatalogs" };
            this.cmsCatalogs.Items.AddRange(BaseExpansionView.CommandItems("目录.", "增加单项工程", "增加子目录", "增加分项工程", "删除", "复制", "剪切", "粘贴",
                "导入(合并)工程", "设置属性", "重置属性", "目录编码", "重置", "消耗量编码", "计算变量表", "清单特征文本转列表", "批量设置措施节点", "类电力增加", "批量操作"));
            this.cmsCatalogs.Items.Add(new ToolStripMenuItem("展开/收缩", null, BaseExpansionView.CommandItems("目录.", "展开全部", "展开总工程", "展开单位工程",
                "收缩总工程", "收缩单位工程")));
            foreach (ToolStripItem item in this.cmsCatalogs.Items)
            {
                item.Click += this.CommandItem_Click;
                foreach (ToolStripItem child in ((ToolStripMenuItem)item).DropDownItems)
                    child.Click += this.CommandItem_Click;
            }
            this.tlCatalogs.ContextMenuStrip = this.cmsCatalogs;
            this.Controls.Add(this.tlCatalogs);
            this.Name = "gcCatalogView";
            // Above the pages: the workspace's splitter (cxSplitter) is a horizontal one.
            this.Dock = DockStyle.Top;
            this.Height = 220;
            workspace.ActiveCatalogChanged += this.Workspace_ActiveCatalogChanged;
        }

        private readonly ContextMenuStrip cmsCatalogs;

        /// <summary>
        /// A command's item runs its command (its Tag) through the workspace's action factory and runner.
        /// </summary>
        private void CommandItem_Click(object sender, System.EventArgs e)
        {
            string command = ((ToolStripItem)sender).Tag as string;
            if (command != null)
                this._workspace.PerformAction(this._workspace.ActionFactory.NewAction(command, 0));
        }

        /// <summary>
        /// The catalog of the focused node; null when none is focused.
        /// </summary>
        public GcCatalog FocusedCatalog
        {
            get { return this.tlCatalogs.GetTagByNode<GcCatalog>(this.tlCatalogs.FocusedNode); }
        }

        /// <summary>
        /// 刷新分部列表: fills the tree again from the workspace's document, each node expanded as its
        /// catalog (Element.Expanded); the node of catalog (else of the active catalog) is focused, and
        /// that catalog becomes the active one.
        /// </summary>
        public void RefreshCatalogs(GcCatalog catalog)
        {
            Document document = this._workspace.Document;
            this._refreshLock++;
            try
            {
                this.tlCatalogs.BeginUpdate();
                try
                {
                    this.tlCatalogs.Nodes.Clear();
                    if (document != null)
                        this.AddNode(document, this._workspace.GetFriendlyName(), null);
                }
                finally
                {
                    this.tlCatalogs.EndUpdate();
                }
                this.tlCatalogs.FocusedNode = this.tlCatalogs.FindNodeByTag(catalog) ?? this.tlCatalogs.FindNodeByTag(this._workspace.ActiveCatalog);
            }
            finally
            {
                this._refreshLock--;
            }
            if (this.FocusedCatalog != null)
                this._workspace.ActiveCatalog = this.FocusedCatalog;
        }

        private void AddNode(GcCatalog catalog, string caption, TreeListNode parent)
        {
            TreeListNode node = this.tlCatalogs.AppendNode(new object[] { caption }, parent, catalog);
            foreach (GcCatalog child in catalog.Catalogs)
                this.AddNode(child, child.Name, node);
            node.Expanded = catalog.Expanded;
        }

        private void tlCatalogs_FocusedNodeChanged(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e)
        {
            if (this._refreshLock == 0 && this.FocusedCatalog != null)
                this._workspace.ActiveCatalog = this.FocusedCatalog;
        }

        /// <summary>
        /// A node was opened or closed, by the user or by focusing a catalog inside it: its catalog keeps
        /// that state (Element.Expanded) for the next fill.
        /// </summary>
        private void tlCatalogs_AfterExpandOrCollapse(object sender, DevExpress.XtraTreeList.NodeEventArgs e)
        {
            GcCatalog catalog = this.tlCatalogs.GetTagByNode<GcCatalog>(e.Node);
            if (catalog != null)
                catalog.Expanded = e.Node.Expanded;
        }

        /// <summary>
        /// Another catalog was made active (by a command or a page): its node, when shown, is focused.
        /// </summary>
        private void Workspace_ActiveCatalogChanged(object sender, System.EventArgs e)
        {
            TreeListNode node = this.tlCatalogs.FindNodeByTag(this._workspace.ActiveCatalog);
            if (node == null)
                return;
            this._refreshLock++;
            try
            {
                this.tlCatalogs.FocusedNode = node;
            }
            finally
            {
                this._refreshLock--;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                this._workspace.ActiveCatalogChanged -= this.Workspace_ActiveCatalogChanged;
            base.Dispose(disposing);
        }

        /// <summary>
        /// Copies property values to the catalog: each function changes one value and returns its
        /// memento; the changes are recorded as one step. False when nothing changed.
        /// </summary>
        public bool CopyCatalogPropTo(GcCatalog catalog, System.Collections.Generic.IEnumerable<System.Func<IMemento>> changes)
        {
            var mementos = new System.Collections.Generic.List<IMemento>();
            foreach (System.Func<IMemento> change in changes)
            {
                IMemento memento = change();
                if (memento != null)
                    mementos.Add(memento);
            }
            return this._workspace.RecordMementos("复制自定义属性", mementos);
        }

        /// <summary>
        /// A step that puts back the catalog's custom property values as they are now.
        /// </summary>
        public IHistoryMemento CatalogBackup(GcCatalog catalog, bool withProps)
        {
            var mementos = new System.Collections.Generic.List<IMemento>();
            if (withProps)
            {
                foreach (GcProp prop in catalog.Props)
                    mementos.Add(new ElementFieldMemento(prop, "Value", "Value", prop.Value));
            }
            return new RaldaZa.QD2013.HistoryMementos.ElementHistoryMementoGroup("备份", mementos);
        }

        /// <summary>
        /// Whether the catalog's information may be renewed (cleared): asks the user, Yes clears.
        /// </summary>
        public bool ShowRenewDxmx(GcCatalog catalog)
        {
            return MessageBox.Show("确定清空“" + catalog.Name + "”的工程信息吗？", "批量清空工程信息", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        /// <summary>
        /// Shows the catalogs' rows again.
        /// </summary>
        public void RefreshRow()
        {
            this.tlCatalogs.Refresh();
        }
    }
}

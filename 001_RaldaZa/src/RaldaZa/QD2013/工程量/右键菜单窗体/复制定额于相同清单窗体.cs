/*
 * Copies the rations under chosen bills onto other bills in the project that match them. Init
 * loads the project's catalogs into two check-box trees and lists in tlXmList every bill that has
 * rations. The user ticks source bills in that list and target catalogs in tvCatalogs1; in catalog
 * mode those ticks are mirrored into tvCatalogs2. On apply, btnUse_Click gathers the bills of the
 * leaf sections under the ticked catalogs and tests each one against each source with the ticked
 * match conditions. OperateXmItem then rewrites each match by append, update or replace, recording
 * a memento first, and all mementos go to the command processor as one step. The tree handlers
 * share the _checking flag, so ticks they set themselves do not start another cascade.
 */
using RaldaZa.Framework;
using RaldaZa.QD2013.Model;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.UIControl;
using DevExpress.XtraTreeList.Nodes;

namespace RaldaZa.QD2013.工程量.右键菜单窗体
{
    public partial class 复制定额于相同清单窗体 : Form
    {
        /// <summary>
        /// The workspace that receives the command and the modified flag. Init fills it from the
        /// active workspace when it is still null.
        /// </summary>
        private IDocumentWorkspace _workspace;
        /// <summary>
        /// Read once when the form is constructed. The Document property goes through it on every
        /// read.
        /// </summary>
        private IAppWorkspace _ActionModel = Global.AppWorkspace;
        /// <summary>
        /// Undo records for one apply. btnUse_Click starts a new list on each click and hands a
        /// copy of it to the command.
        /// </summary>
        private List<IMemento> _mementoes;
        /// <summary>
        /// Set to true only after an apply that changed at least one bill.
        /// </summary>
        private bool _Change;
        private Dictionary<int, List<XmItem>> _defaultItems;//扩展表格的默认XmItem
        private float beginColumnX;
        public ImageList imgList1;

        private bool textBox_BhHasText;
        /// <summary>
        /// The bill whose rations are being copied. btnUse_Click sets it before each round of
        /// OperateXmItem calls, which read it here instead of taking it as an argument.
        /// </summary>
        private XmItem _source;
        /// <summary>
        /// Re-entry guard shared by CheckAllChildNodes, CheckParentNode and SyncCheck. Setting
        /// Checked from code raises AfterCheck again, and while this is true the nested calls
        /// return at once, so one user click causes one cascade.
        /// </summary>
        private bool _checking;
        private bool textBox_McHasText;

        private System.ComponentModel.IContainer components;
        private GroupBox groupBox3;
        private SplitContainer splitContainer4;
        private CheckBox chkBh;
        private CheckBox chkMc;
        private CheckBox chkXmtz;
        private CheckBox chkDw;
        private CheckBox chkGcl;
        private ComboBox comboBox_Bh;
        private TextBox textBox_Bh;
        private ComboBox comboBox_Mc;
        private TextBox textBox_Mc;
        private GroupBox groupBox5;
        private CheckBox chkCs;
        private CheckBox chkFbfx;
        private Button btnFilter;
        private GroupBox groupBox6;
        private RadioButton rbtnAdd;
        private RadioButton rbtnUpdate;
        private RadioButton rbtnReplace;
        private GroupBox groupBox7;
        private CheckBox checkBox1;
        private GroupBox groupBox8;
        private RadioButton rbtnYes;
        private RadioButton rbtnNo;
        private Button btnGnxj;
        private Button btnUse;
        public cxTreeList tlXmList;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn12;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn11;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit chkSelect;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn3;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn4;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn5;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn6;
        private Button btnExtConfig;
        private GroupBox groupBox9;
        private Panel panel1;
        private SplitContainer splitContainer_All;
        private Panel panel2;
        private GroupBox groupBox2;
        public RaldaZa.Framework.UIBase.cxTreeView tvCatalogs2;
        private GroupBox groupBox1;
        private Panel panel7;
        public RaldaZa.Framework.UIBase.cxTreeView tvCatalogs1;
        private Panel panel6;
        private Button btnSelect;
        private RadioButton rbtHisData;
        private RadioButton rbtnSelectCatalog;
        private RadioButton rbtnSelectQd;
        
        public 复制定额于相同清单窗体()
        {
            // The designer layout also adds the single root node "工程" to each catalog tree.
            // BandCatalog, GetSelectFxgcs and SyncCheck all index that root as Nodes[0].
            InitializeComponent();
        }

        
        private void DoSetNodeValue(object sender, SetNodeValueEventArgs e)
        {
        } 
        private void CheckChildNodeByParentNode(TreeListNode nodes)
        {
            
        }
        private void CheckParentNodeByChildNode(TreeListNode node)
        {
            
        }
        private void DoGetNodeValue(object sender, GetNodeValueEventArgs e)
        {
            // The bill's place: the catalogs above it (the other columns show the bill's own values).
            XmItem item = e.Node == null ? null : e.Node.Tag as XmItem;
            // Only the "路径" cell of a bill that sits directly under a section is filled here. For
            // every other cell, NodeValue is left as the control supplied it.
            if (item != null && e.Column != null && e.Column.FieldName == "路径" && item.Parent is Fxgc)
                e.NodeValue = GetCatalogPath((Fxgc)item.Parent);
        }
        
        //当前编辑的Document
        public IDocumentWorkspace Workspace
        {
            get { return _workspace; }
            set { _workspace = value; }
        }

        private Document Document
        {
            // This is null when the active editor is not a Document. Callers above then fail on
            // their first member access.
            get { return _ActionModel.ActiveDocumentWorkspace.Document as Document; }
            
        }

        private Dictionary<int, List<XmItem>> DefaultItems
        {
            get { return _defaultItems; }
        }

        
        /// <summary>
        /// Must run after construction and before the form is shown: btnUse_Click relies on
        /// _workspace, and the trees and list are filled here. With the default argument the title
        /// becomes "复制定额于相同清单".
        /// </summary>
        public void Init(string action="复制定额")
        {
            // A workspace set earlier through Workspace is kept. The trees and the bill list still
            // come from the active workspace's document, because the Document property reads that
            // one.
            if (_workspace == null)
                _workspace = _ActionModel.ActiveDocumentWorkspace;
            this.Text = action + "于相同清单";
            // Resets the apply state, so a form that is initialised again starts with no mementos
            // and no change flag.
            _mementoes = new List<IMemento>();
            _Change = false;
            // Both trees are built from the same document, so SyncCheck can map ticks from one to
            // the other.
            BandCatalog(tvCatalogs1, Document);
            BandCatalog(tvCatalogs2, Document);
            // The bill list is filled after the trees, from the same document.
            RefreshData();
        }

        //生成定额树形列表的hash值
        private int GenQdHashCode(XmItem xmItem, bool IsAddDefault)
        {
            return 1;
        }

        private string MatchComboBox(string Str, string matchStr, string matchRule)
        {
            return "tem";
        }

        private bool MatchDeOfQd(XmItem xmItem1, XmItem xmItem2)
        {
            // A bill never matches itself; each ticked condition must hold.
            if (xmItem1 == null || xmItem2 == null || xmItem1 == xmItem2)
                return false;
            // Null and empty text count as equal here: BH null against BH "" passes. When no
            // condition is ticked, every bill other than the source itself matches.
            if (chkBh.Checked && (xmItem1.BH ?? "") != (xmItem2.BH ?? ""))
                return false;
            if (chkMc.Checked && (xmItem1.MC ?? "") != (xmItem2.MC ?? ""))
                return false;
            if (chkXmtz.Checked && (xmItem1.Tz ?? "") != (xmItem2.Tz ?? ""))
                return false;
            if (chkDw.Checked && (xmItem1.DW ?? "") != (xmItem2.DW ?? ""))
                return false;
            // The quantity is compared exactly, with no tolerance.
            if (chkGcl.Checked && xmItem1.SL != xmItem2.SL)
                return false;
            return true;
        }
        //将list加入dirItems中
        private void AddDefaultItem(Dictionary<int, List<XmItem>> dirItems, List<XmItem> list)
        {
        }

        //根据相关设定，返回新的默认项，并修改_defItems
        private Dictionary<int, List<XmItem>> ChangeDefalutItems()
        {
            
            return null;
        }
        
        //查询可粘贴的selectitems
        private List<XmItem> GetSelectItems()
        {
            // The bills of the sections ticked in the catalog tree.
            var list = new List<XmItem>();
            // Only the target tree tvCatalogs1 is read here. A bill reached through two sections
            // is kept once.
            foreach (Fxgc fxgc in GetSelectFxgcs(tvCatalogs1))
                foreach (XmItem item in fxgc.XmItems)
                    if (!list.Contains(item))
                        list.Add(item);
            // The result may include the source bills themselves; MatchDeOfQd rejects those, so a
            // bill never copies into itself.
            return list;
        }

        //取选中复选框的分项工程
        private List<Fxgc> GetSelectFxgcs(System.Windows.Forms.TreeView tvCatalog)
        {
            Document document = Document as Document;
            List<Fxgc> list=new List<Fxgc>();
            
            // Traversal starts at the root's children, so the root node itself is never tested.
            // Nodes[0] must exist or this throws.
            tvCatalog.Nodes[0].Nodes.PostorderTraversal(delegate(TreeNodeCollection nodes)
                                                            {
                                                                foreach (System.Windows.Forms.TreeNode node in nodes)
                                                                {
                                                                    if (node.Checked == false)
                                                                        continue;
                                                                    // The tag is the CatalogPlus wrapper BandCatalog stores
                                                                    // or a bare GcCatalog, as in RefushNodeImg.
                                                                    foreach (var fxgc in document.GetFxGcsByCatalogId(CatalogOf(node).ObjectId))
                                                                    {
                                                                        // The same section can be returned by more than one
                                                                        // checked catalog, for example a parent and its
                                                                        // checked child. Only the first copy is kept,
                                                                        // matched by ObjectId.
                                                                        if (list.Exists(a => a.ObjectId == fxgc.ObjectId))
                                                                            continue;
                                                                        // Sections whose item collection for their GcType
                                                                        // cannot be saved are left out, so nothing is pasted
                                                                        // into them.
                                                                        if (document.CanSave(fxgc.XmItems) == false)
                                                                            continue;
                                                                        if (fxgc.IsLvOfGc == true)
                                                                            continue;
                                                                        if (fxgc.IsOfZe == true)
                                                                            continue;
                                                                        // Together with the two checks above, this keeps
                                                                        // only leaf sections: sections with children,
                                                                        // IsLvOfGc sections and IsOfZe sections are never
                                                                        // returned.
                                                                        if (fxgc.Catalogs.Count > 0)
                                                                            continue;
                                                                        list.Add(fxgc);

                                                                    }
                                                                }
                                                            }
                );
           
            // Order follows the post-order walk. The result is empty when nothing is checked or
            // every candidate was filtered out.
            return list;
        }
        //取选中复选框的目录
        private List<GcCatalog> GetSelectGcCatalogs(System.Windows.Forms.TreeView tvCatalog)
        {
            // Unlike GetSelectFxgcs, this returns the ticked catalogs themselves in walk order,
            // with no leaf or section-type filter.
            Document document = Document as Document;
            List<GcCatalog> list = new List<GcCatalog>();

            // As in GetSelectFxgcs, the root node is never tested, and Nodes[0] must exist.
            tvCatalog.Nodes[0].Nodes.PostorderTraversal(delegate(TreeNodeCollection nodes)
            {
                foreach (System.Windows.Forms.TreeNode node in nodes)
                {
                    if (node.Checked == false)
                        continue;
                    // Duplicates are matched by ObjectId, not by reference, so two nodes for one
                    // catalog give one entry.
                    if (list.Exists(a => a.ObjectId == CatalogOf(node).ObjectId))
                        continue;
                    // ObjectId is read through .Value, so a catalog without an id throws here
                    // instead of being skipped.
                    if (document.CanSave(CatalogOf(node).ObjectId.Value) == false)
                        continue;
                    list.Add(CatalogOf(node));
                }
            }
         );

            return list;
        }

        
        //刷新节点节点图标
        private void RefushNodeImg(System.Windows.Forms.TreeNode node)
        {
            // Accepts both tag shapes: the CatalogPlus wrapper set by BandCatalog and a bare
            // GcCatalog.
            GcCatalog catalog = node.Tag is CatalogPlus ? ((CatalogPlus)node.Tag).GcCatalog : ((GcCatalog)node.Tag);
            // Icon indices must match the order of imgList1: 0 for unchanged, 1 for modified, 2
            // for deleted. Delete is tested first, so a deleted catalog shows the deleted icon
            // even if it was also modified.
            if (catalog.State == SourceState.Delete)
            {
                // SelectedImageIndex is set as well, so the icon stays the same when the node is
                // selected.
                node.ImageIndex = 2;
                node.SelectedImageIndex = 2;
            }
            else if (catalog.State == SourceState.Modified)
            {
                node.ImageIndex = 1;
                node.SelectedImageIndex = 1;
            }
            else
            {
                node.ImageIndex = 0;
                node.SelectedImageIndex = 0;
            }
        }
        
        //从目录节点和树节点集合中动态生成一个treeView
        private void ReBuildCatalog(System.Windows.Forms.TreeNode node, GcCatalog catalog, System.Windows.Forms.TreeView treeView)
        {
        }

        /// <summary>  
        /// 绑定数据到TreeView控件  
        /// </summary>  
        private void BandCatalog(System.Windows.Forms.TreeView treeView, Document document)
        {

         

            // The image list is set before any node exists, so the indices that RefushNodeImg
            // assigns resolve at once.
            treeView.ImageList = imgList1;
            //取出文档用的分项目录集合
            GcCatalog[] catalogCollection = document.GetCatalog();
            // Catalogs the template provides by default are collected here; they are the ones
            // marked not checkable below.
            List<GcCatalog> defaultCatalogs = SysCache.DocumentTemplate.GetTemplate(document.Container, document).GetDefaultCatalogs().ToList();
            //生成树形目录
            TreeManager.GenCatalogTreeNode(catalogCollection,delegate(TreeNodeCollection list)
                                                                 {
                                                                     // The callback receives each node collection that
                                                                     // GenCatalogTreeNode builds, with a GcCatalog in
                                                                     // every Tag at this point.
                                                                     foreach(System.Windows.Forms.TreeNode node in list)
                                                                     {
                                                                         // Each node's GcCatalog tag is replaced by a
                                                                         // wrapper. From here on, code that reads Tag must
                                                                         // unwrap CatalogPlus.
                                                                         CatalogPlus tag=new CatalogPlus();
                                                                         tag.GcCatalog=(GcCatalog) node.Tag;
                                                                         // Each catalog starts as checkable. Only those the
                                                                         // template supplies by default are switched off,
                                                                         // matched by ObjectId.
                                                                         tag.CanCheck = true;
                                                                         //有集合则证明不可选(条件为为自身目录，不可选)
                                                                         if(defaultCatalogs.FirstOrDefault(x=>x.ObjectId==tag.GcCatalog.ObjectId)!=null)
                                                                         {
                                                                             tag.CanCheck=false;
                                                                         }
                                                                         node.Tag = tag;
                                                                         RefushNodeImg(node); 
                                                                    }
                                                                 }
                );

            // This needs at least one catalog and an existing root node. Only the Items of the
            // first catalog are attached under that root.
            treeView.Nodes[0].Nodes.AddRange(TreeManager.ItemsOf(catalogCollection[0]));
             
            // Expands the whole tree so every catalog is visible without opening nodes.
            treeView.Nodes[0].ExpandAll();

            
        }
        //相关设定筛选
        private void btnFilter_Click(object sender, EventArgs e)
        {

        }

      
        /// <summary>
        /// ClearAll runs first, so calling this again does not list any bill twice.
        /// </summary>
        private void RefreshData()
        {
            // Every bill of the project that holds rations, as a source to copy from.
            tlXmList.ClearAll();
            Document.ForEachDescendants(catalog =>
            {
                if (!(catalog is Fxgc))
                    return;
                // A bill with a null or empty ration list is skipped, so a bill with nothing to
                // copy never appears as a source.
                foreach (XmItem item in catalog.XmItems)
                    if (item.XmItems != null && item.XmItems.Count > 0)
                        tlXmList.AddNode(item, null);
            });
        }

        private void tvCatalogs1_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Order matters: children follow the node first, then the parent state is worked out
            // from them, and only after that is the other tree synced.
            CheckAllChildNodes(e.Node, e.Node.Checked);
            CheckParentNode(e.Node);
            // Ticks are mirrored into tvCatalogs2 only while catalog mode is selected.
            if (rbtnSelectCatalog.Checked == true)
            {
                UpdateCatalogs2Check();
            }
        }

        /// <summary>
        /// One-way copy of the ticks from tvCatalogs1 into tvCatalogs2; UpdateCatalogs1Check below
        /// copies the other way.
        /// </summary>
        private void UpdateCatalogs2Check()
        {
            SyncCheck(tvCatalogs1, tvCatalogs2);
        }

        private void UpdateCatalogs1Check()
        {
            SyncCheck(tvCatalogs2, tvCatalogs1);
        }

        // Ticks in the other tree the nodes of the catalogs ticked in this one.
        private void SyncCheck(System.Windows.Forms.TreeView from, System.Windows.Forms.TreeView to)
        {
            // Does nothing inside another cascade, or when either tree lacks its root node.
            if (_checking || from.Nodes.Count == 0 || to.Nodes.Count == 0)
                return;
            // All ticks are collected before any node is written, so the source tree is read
            // whole. A node counts as ticked when its catalog equals, by the HashSet's equality, a
            // catalog ticked in from.
            var ticked = new HashSet<GcCatalog>();
            from.Nodes[0].Nodes.PostorderTraversal(nodes =>
            {
                foreach (System.Windows.Forms.TreeNode node in nodes)
                    if (node.Checked)
                        ticked.Add(CatalogOf(node));
            });
            // The writes below raise AfterCheck on the other tree. With the flag set, that
            // handler's cascade and sync calls return at once.
            _checking = true;
            try
            {
                to.Nodes[0].Nodes.PostorderTraversal(nodes =>
                {
                    // Every node is assigned, so nodes whose catalog is not ticked in from are
                    // unticked. The target tree ends up mirroring the source, apart from its root.
                    foreach (System.Windows.Forms.TreeNode node in nodes)
                        node.Checked = ticked.Contains(CatalogOf(node));
                });
            }
            finally
            {
                _checking = false;
            }
        }

        private static GcCatalog CatalogOf(System.Windows.Forms.TreeNode node)
        {
            // Returns null when the tag is neither the wrapper nor a catalog. SyncCheck then
            // stores or looks up null, and the other callers dereference the result.
            return node.Tag is CatalogPlus ? ((CatalogPlus)node.Tag).GcCatalog : node.Tag as GcCatalog;
        }
        private void tvCatalogs2_AfterCheck(object sender, TreeViewEventArgs e)
        {
            CheckAllChildNodes(e.Node, e.Node.Checked);
            CheckParentNode(e.Node);
            // Checking a node in this tree always ends in select-bill mode. Tree 1 is synced
            // directly only when that mode was already active; otherwise the radio button is
            // switched instead.
            if (rbtnSelectQd.Checked == true)
            {
                UpdateCatalogs1Check();
            }
            else
            {
                rbtnSelectQd.Checked = true;
            }
        }

        //选中条子节点及背景色
        public void CheckAllChildNodes(System.Windows.Forms.TreeNode treeNode, bool nodeChecked)
        {
            // Each child set by the walk raises AfterCheck, whose handler calls this method again;
            // the flag ends that nested call at once.
            if (_checking)
                return;
            _checking = true;
            try
            {
                // The walk covers every descendant of treeNode but not treeNode itself, which
                // already holds the new value.
                treeNode.Nodes.PostorderTraversal(nodes =>
                {
                    foreach (System.Windows.Forms.TreeNode node in nodes)
                        node.Checked = nodeChecked;
                });
            }
            finally
            {
                _checking = false;
            }
        }

        //选中父节点
        public void CheckParentNode(System.Windows.Forms.TreeNode treeNode)
        {
            // The AfterCheck handlers call this only after CheckAllChildNodes has released the
            // flag. The climb stops below the root "工程", which is never set. Example: under a
            // parent with children X and Y, ticking X alone leaves the parent unticked. Ticking Y
            // as well ticks the parent, and its own parent is then tested the same way. Unticking
            // any child unticks every ancestor below the root.
            if (_checking)
                return;
            _checking = true;
            try
            {
                // A parent is ticked when all its children are.
                for (var parent = treeNode.Parent; parent != null && parent.Parent != null; parent = parent.Parent)
                    parent.Checked = parent.Nodes.Cast<System.Windows.Forms.TreeNode>().All(x => x.Checked);
            }
            finally
            {
                _checking = false;
            }
        }


        private void tvCatalogs2_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
        }

        private void tlXmList_CustomDrawNodeCell(object sender, DevExpress.XtraTreeList.CustomDrawNodeCellEventArgs e)
        {
            
        }


        /// <summary>
        /// Names are inserted at the front while climbing, so the outermost catalog comes first.
        /// The climb stops at the Document or at the first element that is not a GcCatalog.
        /// Example: a GcCatalog section "土方" under catalog "建筑" under the Document gives "建筑/土方".
        /// </summary>
        private string GetCatalogPath(Fxgc fxgc)
        {
            var names = new List<string>();
            for (Element catalog = fxgc; catalog is GcCatalog && !(catalog is Document); catalog = catalog.Parent)
                names.Insert(0, ((GcCatalog)catalog).Name);
            return string.Join("/", names);
        }
        //执行修改
        private void btnUse_Click(object sender, EventArgs e)
        {
            // Sources are the ticked rows of tlXmList.
            List<XmItem> sources = GetCheckQdNodes();
            if (sources.Count == 0)
            {
                MessageBox.Show("请勾选要复制定额的清单！", "提示");
                return;
            }
            // Targets are all bills of the leaf sections ticked in tvCatalogs1, gathered once for
            // every source.
            List<XmItem> targets = GetSelectItems();
            _mementoes = new List<IMemento>();
            foreach (XmItem source in sources)
            {
                _source = source;
                // Each target is tested against each source. A target matched by two sources is
                // rewritten twice, in source order, with a memento each time, so in replace mode
                // the later source's rations remain.
                foreach (XmItem target in targets.Where(x => MatchDeOfQd(source, x)))
                    OperateXmItem(target);
            }
            // One memento is added per match, so zero means no bill was touched and no command is
            // run.
            if (_mementoes.Count == 0)
            {
                MessageBox.Show("没有找到相同的清单！", "提示");
                return;
            }
            _Change = true;
            // The bills have already been changed by this point. The command receives a copy of
            // the mementos under one label, with InfluenceDegree.Total.
            _workspace.CommandProcessor.Execute(_workspace, work => new ExecuteMemento(new List<IMemento>(_mementoes), "复制定额于相同清单", InfluenceDegree.Total));
            _workspace.SetDocumentModified();
            // Setting DialogResult closes the form when it was shown with ShowDialog.
            DialogResult = DialogResult.OK;
        }

        //执行粘贴
        private void OperateXmItem(XmItem xmItem)
        {
            // The target's ration list is recorded first, so undo puts it back as it was.
            _mementoes.Add(xmItem.XmItems.CreateMemento());
            // A fixed copy of the source's rations is taken before the target changes. It drives
            // both the code test in update mode and the adds below.
            List<XmItem> rations = _source.XmItems.ToList();
            // The three mode buttons share one group box, so exactly one is checked. Append, the
            // default, neither clears nor removes anything. In update mode the matches are copied
            // with ToList before removal, because removing from the collection being enumerated
            // would throw.
            if (rbtnReplace.Checked)
            {
                xmItem.XmItems.Clear();
            }
            else if (rbtnUpdate.Checked)
            {
                // Rations of the same code are taken out and come again as the source has them.
                foreach (XmItem same in xmItem.XmItems.Where(x => rations.Any(r => r.BH == x.BH)).ToList())
                    xmItem.XmItems.Remove(same);
            }
            // Every ration is cloned, so source and target never share ration objects. Example:
            // source A,B and target A,C give A,C,A',B' in append mode, C,A',B' in update mode, and
            // A',B' in replace mode.
            foreach (XmItem ration in rations)
                xmItem.XmItems.Add(ration.Clone());
        }

        private List<XmItem> GetCheckQdNodes()
        {
            // Keeps the ticked nodes returned by GetAllNodes. Tags that are not XmItem are dropped
            // by OfType.
            return tlXmList.GetAllNodes().Where(node => node.Checked).Select(node => node.Tag).OfType<XmItem>().ToList();
        }

        private void chkSelect_CheckedChanged(object sender, EventArgs e)
        {
            
        }

        private void btnGnxj_Click(object sender, EventArgs e)
        {
            
        }

        

        private void chk_CheckedChanged(object sender, EventArgs e)
        {
          
        }

        private void tlXmList_DoubleClick(object sender, EventArgs e)
        {
            
        }

        private void textBox_Bh_Enter(object sender, EventArgs e)
        {
        }

        private void textBox_Bh_Leave(object sender, EventArgs e)
        {
        }

        private void textBox_Mc_Enter(object sender, EventArgs e)
        {
        }

        private void textBox_Mc_Leave(object sender, EventArgs e)
        {
        }

        private void btnExtConfig_Click(object sender, EventArgs e)
        {
        }

        private void rbtHisData_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void rbtnSelectQd_CheckedChanged(object sender, EventArgs e)
        {
            
        }

        private void btnSelect_Click(object sender, EventArgs e)
        {
           
        }

        //重载原数据
        void RefreshSourceDocument(string path)
        {
        }

        private void rbtnSelectCatalog_CheckedChanged(object sender, EventArgs e)
        {
            
        }


        protected override void Dispose(bool disposing)
        {
            // components is null when the designer created no components, so it is checked before
            // disposing.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // Always runs after the owned components are released, so the form's own resources are
            // freed as well.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Default ticks set here: match conditions 编号, 名称 and 单位 are ticked, while 项目特征 and 工程量
        /// are not. Append is the default copy mode and catalog mode is the default selection mode,
        /// so ticks in tvCatalogs1 are mirrored into tvCatalogs2 from the start. The "选择" column of
        /// tlXmList edits through chkSelect.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.imgList1 = new System.Windows.Forms.ImageList(this.components);
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.splitContainer4 = new System.Windows.Forms.SplitContainer();
            this.chkBh = new System.Windows.Forms.CheckBox();
            this.chkMc = new System.Windows.Forms.CheckBox();
            this.chkXmtz = new System.Windows.Forms.CheckBox();
            this.chkDw = new System.Windows.Forms.CheckBox();
            this.chkGcl = new System.Windows.Forms.CheckBox();
            this.comboBox_Bh = new System.Windows.Forms.ComboBox();
            this.textBox_Bh = new System.Windows.Forms.TextBox();
            this.comboBox_Mc = new System.Windows.Forms.ComboBox();
            this.textBox_Mc = new System.Windows.Forms.TextBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.chkCs = new System.Windows.Forms.CheckBox();
            this.chkFbfx = new System.Windows.Forms.CheckBox();
            this.btnFilter = new System.Windows.Forms.Button();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.rbtnAdd = new System.Windows.Forms.RadioButton();
            this.rbtnUpdate = new System.Windows.Forms.RadioButton();
            this.rbtnReplace = new System.Windows.Forms.RadioButton();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.rbtnYes = new System.Windows.Forms.RadioButton();
            this.rbtnNo = new System.Windows.Forms.RadioButton();
            this.btnGnxj = new System.Windows.Forms.Button();
            this.btnUse = new System.Windows.Forms.Button();
            this.btnExtConfig = new System.Windows.Forms.Button();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.splitContainer_All = new System.Windows.Forms.SplitContainer();
            this.panel2 = new System.Windows.Forms.Panel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.panel7 = new System.Windows.Forms.Panel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.btnSelect = new System.Windows.Forms.Button();
            this.rbtHisData = new System.Windows.Forms.RadioButton();
            this.rbtnSelectCatalog = new System.Windows.Forms.RadioButton();
            this.rbtnSelectQd = new System.Windows.Forms.RadioButton();
            this.tvCatalogs1 = new RaldaZa.Framework.UIBase.cxTreeView();
            this.tvCatalogs2 = new RaldaZa.Framework.UIBase.cxTreeView();
            this.tlXmList = new RaldaZa.UIControl.cxTreeList();
            this.chkSelect = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn3 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn4 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn5 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn6 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn11 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn12 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.splitContainer_All.Panel1.SuspendLayout();
            this.splitContainer_All.Panel2.SuspendLayout();
            this.splitContainer_All.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox3: 相同清单的条件
            // 
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox3.Height = 90;
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Text = "相同清单条件";
            this.groupBox3.Controls.AddRange(new System.Windows.Forms.Control[] { this.chkBh, this.comboBox_Bh, this.textBox_Bh, this.chkMc, this.comboBox_Mc, this.textBox_Mc, this.chkXmtz, this.chkDw, this.chkGcl });
            this.chkBh.Name = "chkBh";
            this.chkBh.Text = "编号";
            this.chkBh.Checked = true;
            this.chkBh.Location = new System.Drawing.Point(10, 20);
            this.chkBh.Size = new System.Drawing.Size(80, 20);
            this.chkBh.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            this.chkMc.Name = "chkMc";
            this.chkMc.Text = "名称";
            this.chkMc.Checked = true;
            this.chkMc.Location = new System.Drawing.Point(100, 20);
            this.chkMc.Size = new System.Drawing.Size(80, 20);
            this.chkMc.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            this.chkXmtz.Name = "chkXmtz";
            this.chkXmtz.Text = "项目特征";
            this.chkXmtz.Checked = false;
            this.chkXmtz.Location = new System.Drawing.Point(190, 20);
            this.chkXmtz.Size = new System.Drawing.Size(80, 20);
            this.chkXmtz.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            this.chkDw.Name = "chkDw";
            this.chkDw.Text = "单位";
            this.chkDw.Checked = true;
            this.chkDw.Location = new System.Drawing.Point(280, 20);
            this.chkDw.Size = new System.Drawing.Size(80, 20);
            this.chkDw.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            this.chkGcl.Name = "chkGcl";
            this.chkGcl.Text = "工程量";
            this.chkGcl.Checked = false;
            this.chkGcl.Location = new System.Drawing.Point(370, 20);
            this.chkGcl.Size = new System.Drawing.Size(80, 20);
            this.chkGcl.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            this.comboBox_Bh.Name = "comboBox_Bh";
            this.comboBox_Bh.Location = new System.Drawing.Point(10, 50);
            this.comboBox_Bh.Size = new System.Drawing.Size(80, 21);
            this.comboBox_Bh.Items.AddRange(new object[] { "等于", "包含", "前9位相同" });
            this.textBox_Bh.Name = "textBox_Bh";
            this.textBox_Bh.Location = new System.Drawing.Point(95, 50);
            this.textBox_Bh.Size = new System.Drawing.Size(100, 21);
            this.textBox_Bh.Enter += new System.EventHandler(this.textBox_Bh_Enter);
            this.textBox_Bh.Leave += new System.EventHandler(this.textBox_Bh_Leave);
            this.comboBox_Mc.Name = "comboBox_Mc";
            this.comboBox_Mc.Location = new System.Drawing.Point(210, 50);
            this.comboBox_Mc.Size = new System.Drawing.Size(80, 21);
            this.comboBox_Mc.Items.AddRange(new object[] { "等于", "包含" });
            this.textBox_Mc.Name = "textBox_Mc";
            this.textBox_Mc.Location = new System.Drawing.Point(295, 50);
            this.textBox_Mc.Size = new System.Drawing.Size(100, 21);
            this.textBox_Mc.Enter += new System.EventHandler(this.textBox_Mc_Enter);
            this.textBox_Mc.Leave += new System.EventHandler(this.textBox_Mc_Leave);
            // 
            // groupBox6: 复制方式
            // 
            this.groupBox6.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox6.Height = 50;
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Text = "复制方式";
            this.groupBox6.Controls.AddRange(new System.Windows.Forms.Control[] { this.rbtnAdd, this.rbtnUpdate, this.rbtnReplace });
            this.rbtnAdd.Name = "rbtnAdd";
            this.rbtnAdd.Text = "追加";
            this.rbtnAdd.Checked = true;
            this.rbtnAdd.Location = new System.Drawing.Point(10, 20);
            this.rbtnAdd.Size = new System.Drawing.Size(120, 20);
            this.rbtnUpdate.Name = "rbtnUpdate";
            this.rbtnUpdate.Text = "更新同编号定额";
            this.rbtnUpdate.Checked = false;
            this.rbtnUpdate.Location = new System.Drawing.Point(140, 20);
            this.rbtnUpdate.Size = new System.Drawing.Size(120, 20);
            this.rbtnReplace.Name = "rbtnReplace";
            this.rbtnReplace.Text = "替换全部定额";
            this.rbtnReplace.Checked = false;
            this.rbtnReplace.Location = new System.Drawing.Point(270, 20);
            this.rbtnReplace.Size = new System.Drawing.Size(120, 20);
            // 
            // groupBox5: 范围
            // 
            this.groupBox5.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox5.Height = 50;
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Text = "范围";
            this.groupBox5.Controls.AddRange(new System.Windows.Forms.Control[] { this.chkFbfx, this.chkCs, this.btnFilter });
            this.chkFbfx.Name = "chkFbfx";
            this.chkFbfx.Text = "分部分项";
            this.chkFbfx.Checked = true;
            this.chkFbfx.Location = new System.Drawing.Point(10, 20);
            this.chkCs.Name = "chkCs";
            this.chkCs.Text = "措施项目";
            this.chkCs.Location = new System.Drawing.Point(120, 20);
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Text = "筛选";
            this.btnFilter.Location = new System.Drawing.Point(240, 16);
            this.btnFilter.Click += new System.EventHandler(this.btnFilter_Click);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Text = "其它";
            this.groupBox7.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox7.Height = 45;
            this.groupBox7.Controls.Add(this.checkBox1);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Text = "复制后重新计算";
            this.checkBox1.Location = new System.Drawing.Point(10, 18);
            this.checkBox1.Size = new System.Drawing.Size(150, 20);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Text = "保留原工程量";
            this.groupBox8.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox8.Height = 45;
            this.groupBox8.Controls.AddRange(new System.Windows.Forms.Control[] { this.rbtnYes, this.rbtnNo });
            this.rbtnYes.Name = "rbtnYes";
            this.rbtnYes.Text = "是";
            this.rbtnYes.Checked = true;
            this.rbtnYes.Location = new System.Drawing.Point(10, 18);
            this.rbtnNo.Name = "rbtnNo";
            this.rbtnNo.Text = "否";
            this.rbtnNo.Location = new System.Drawing.Point(120, 18);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBox9.Height = 50;
            this.groupBox9.Controls.AddRange(new System.Windows.Forms.Control[] { this.btnExtConfig, this.btnGnxj, this.btnUse });
            this.btnExtConfig.Name = "btnExtConfig";
            this.btnExtConfig.Text = "扩展设置";
            this.btnExtConfig.Location = new System.Drawing.Point(10, 15);
            this.btnExtConfig.Click += new System.EventHandler(this.btnExtConfig_Click);
            this.btnGnxj.Name = "btnGnxj";
            this.btnGnxj.Text = "功能选项";
            this.btnGnxj.Location = new System.Drawing.Point(200, 15);
            this.btnGnxj.Click += new System.EventHandler(this.btnGnxj_Click);
            this.btnUse.Name = "btnUse";
            this.btnUse.Text = "应用";
            this.btnUse.Location = new System.Drawing.Point(290, 15);
            this.btnUse.Click += new System.EventHandler(this.btnUse_Click);
            // 
            // panel6: 选择方式
            // 
            this.panel6.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel6.Height = 30;
            this.panel6.Name = "panel6";
            this.panel6.Controls.AddRange(new System.Windows.Forms.Control[] { this.rbtnSelectCatalog, this.rbtnSelectQd, this.rbtHisData, this.btnSelect });
            this.rbtnSelectCatalog.Name = "rbtnSelectCatalog";
            this.rbtnSelectCatalog.Text = "按目录";
            this.rbtnSelectCatalog.Checked = true;
            this.rbtnSelectCatalog.Location = new System.Drawing.Point(5, 5);
            this.rbtnSelectCatalog.Size = new System.Drawing.Size(70, 20);
            this.rbtnSelectCatalog.CheckedChanged += new System.EventHandler(this.rbtnSelectCatalog_CheckedChanged);
            this.rbtnSelectQd.Name = "rbtnSelectQd";
            this.rbtnSelectQd.Text = "按清单";
            this.rbtnSelectQd.Location = new System.Drawing.Point(80, 5);
            this.rbtnSelectQd.Size = new System.Drawing.Size(70, 20);
            this.rbtnSelectQd.CheckedChanged += new System.EventHandler(this.rbtnSelectQd_CheckedChanged);
            this.rbtHisData.Name = "rbtHisData";
            this.rbtHisData.Text = "历史工程";
            this.rbtHisData.Location = new System.Drawing.Point(155, 5);
            this.rbtHisData.Size = new System.Drawing.Size(80, 20);
            this.rbtHisData.CheckedChanged += new System.EventHandler(this.rbtHisData_CheckedChanged);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Text = "选择...";
            this.btnSelect.Location = new System.Drawing.Point(240, 2);
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            this.tvCatalogs1.CheckBoxes = true;
            this.tvCatalogs1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvCatalogs1.Name = "tvCatalogs1";
            this.tvCatalogs1.Nodes.Add(new System.Windows.Forms.TreeNode("工程"));
            this.tvCatalogs1.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tvCatalogs1_AfterCheck);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Text = "目标目录";
            this.groupBox1.Controls.Add(this.tvCatalogs1);
            this.panel7.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel7.Height = 200;
            this.panel7.Name = "panel7";
            this.panel7.Controls.Add(this.groupBox1);
            this.tvCatalogs2.CheckBoxes = true;
            this.tvCatalogs2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvCatalogs2.Name = "tvCatalogs2";
            this.tvCatalogs2.Nodes.Add(new System.Windows.Forms.TreeNode("工程"));
            this.tvCatalogs2.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tvCatalogs2_AfterCheck);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Text = "清单所在目录";
            this.groupBox2.Controls.Add(this.tvCatalogs2);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Height = 200;
            this.panel2.Name = "panel2";
            this.panel2.Controls.Add(this.groupBox2);
            this.tvCatalogs2.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.tvCatalogs2_DrawNode);
            this.splitContainer4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer4.Name = "splitContainer4";
            this.splitContainer4.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer4.Panel1.Controls.Add(this.panel2);
            this.splitContainer4.Panel2.Controls.Add(this.panel7);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel7.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // tlXmList: 清单及其定额
            // 
            this.tlXmList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] { this.treeListColumn1, this.treeListColumn2, this.treeListColumn3, this.treeListColumn4, this.treeListColumn5, this.treeListColumn6, this.treeListColumn11, this.treeListColumn12 });
            this.treeListColumn1.Caption = "编号";
            this.treeListColumn1.FieldName = "BH";
            this.treeListColumn1.Name = "treeListColumn1";
            this.treeListColumn1.Visible = true;
            this.treeListColumn1.VisibleIndex = 0;
            this.treeListColumn1.Width = 120;
            this.treeListColumn2.Caption = "名称";
            this.treeListColumn2.FieldName = "MC";
            this.treeListColumn2.Name = "treeListColumn2";
            this.treeListColumn2.Visible = true;
            this.treeListColumn2.VisibleIndex = 1;
            this.treeListColumn2.Width = 200;
            this.treeListColumn3.Caption = "项目特征";
            this.treeListColumn3.FieldName = "Tz";
            this.treeListColumn3.Name = "treeListColumn3";
            this.treeListColumn3.Visible = true;
            this.treeListColumn3.VisibleIndex = 2;
            this.treeListColumn3.Width = 200;
            this.treeListColumn4.Caption = "单位";
            this.treeListColumn4.FieldName = "DW";
            this.treeListColumn4.Name = "treeListColumn4";
            this.treeListColumn4.Visible = true;
            this.treeListColumn4.VisibleIndex = 3;
            this.treeListColumn4.Width = 60;
            this.treeListColumn5.Caption = "工程量";
            this.treeListColumn5.FieldName = "SL";
            this.treeListColumn5.Name = "treeListColumn5";
            this.treeListColumn5.Visible = true;
            this.treeListColumn5.VisibleIndex = 4;
            this.treeListColumn5.Width = 80;
            this.treeListColumn6.Caption = "所在位置";
            this.treeListColumn6.FieldName = "路径";
            this.treeListColumn6.Name = "treeListColumn6";
            this.treeListColumn6.Visible = true;
            this.treeListColumn6.VisibleIndex = 5;
            this.treeListColumn6.Width = 160;
            this.treeListColumn11.Caption = "选择";
            this.treeListColumn11.FieldName = "选择";
            this.treeListColumn11.Name = "treeListColumn11";
            this.treeListColumn11.Visible = true;
            this.treeListColumn11.VisibleIndex = 6;
            this.treeListColumn11.Width = 40;
            this.treeListColumn12.Caption = "序号";
            this.treeListColumn12.FieldName = "序号";
            this.treeListColumn12.Name = "treeListColumn12";
            this.treeListColumn12.Visible = true;
            this.treeListColumn12.VisibleIndex = 7;
            this.treeListColumn12.Width = 40;
            this.treeListColumn11.ColumnEdit = this.chkSelect;
            this.chkSelect.Name = "chkSelect";
            this.chkSelect.CheckedChanged += new System.EventHandler(this.chkSelect_CheckedChanged);
            this.tlXmList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { this.chkSelect });
            this.tlXmList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlXmList.Name = "tlXmList";
            this.tlXmList.GetNodeValue += new RaldaZa.UIControl.GetNodeValueEventHandler(this.DoGetNodeValue);
            this.tlXmList.SetNodeValue += new RaldaZa.UIControl.SetNodeValueEventHandler(this.DoSetNodeValue);
            this.tlXmList.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.tlXmList_CustomDrawNodeCell);
            this.tlXmList.DoubleClick += new System.EventHandler(this.tlXmList_DoubleClick);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Name = "panel1";
            this.panel1.Controls.Add(this.tlXmList);
            this.panel1.Controls.Add(this.groupBox7);
            this.panel1.Controls.Add(this.groupBox8);
            this.panel1.Controls.Add(this.groupBox6);
            this.panel1.Controls.Add(this.groupBox5);
            this.panel1.Controls.Add(this.groupBox3);
            this.panel1.Controls.Add(this.groupBox9);
            this.splitContainer_All.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer_All.Name = "splitContainer_All";
            this.splitContainer_All.SplitterDistance = 260;
            this.splitContainer_All.Panel1.Controls.Add(this.splitContainer4);
            this.splitContainer_All.Panel1.Controls.Add(this.panel6);
            this.splitContainer_All.Panel2.Controls.Add(this.panel1);
            // 
            // 复制定额于相同清单窗体
            // 
            this.ClientSize = new System.Drawing.Size(1000, 640);
            this.Controls.Add(this.splitContainer_All);
            this.Name = "复制定额于相同清单窗体";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "复制定额于相同清单";
            this.splitContainer_All.Panel1.ResumeLayout(false);
            this.splitContainer_All.Panel2.ResumeLayout(false);
            this.splitContainer_All.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }

    /// <summary>
    /// Tree node tag pairing a catalog with whether the user may tick it. BandCatalog sets CanCheck
    /// to false for template default catalogs.
    /// </summary>
    internal class CatalogPlus
    {
        /// <summary>
        /// The wrapped catalog. CatalogOf and RefushNodeImg unwrap it when the tag is a
        /// CatalogPlus.
        /// </summary>
        private GcCatalog _GcCatalog;
        private bool _CanCheck;

        public GcCatalog GcCatalog
        {
            get { return _GcCatalog; }
            set { _GcCatalog = value; }
        }

        public bool CanCheck
        {
            get { return _CanCheck; }
            set { _CanCheck = value; }
        }
    }
}

/*
 * A WinForms wizard that lays out a project's catalog levels, tagged "DXGC", "DWGC" and "FXGC", in
 * a list and two mirrored trees. Init wires the tlXmlist value events, binds the list to the form
 * itself, fills cmbKind with the kinds from 灌入框选项对照 and rebinds; for 新建项目 it also builds a fresh
 * catalog through GenCatalogAndXmItem. SzCatalog and BandCatalog rebuild treeView1 and treeView2
 * from a catalog Document, with every node tagged by an XmItemPlus wrapper. Selection is kept in
 * step both ways: choosing a treeView1 node focuses the matching list row, and focusing a row
 * selects nodes in both trees unless the _SzCatalog flag marks a rebuild in progress. The Gen*,
 * InsertCatalog, AddCatalog and DeleteCatalog methods reshape catalogs and list nodes together.
 * XmList is used by most builders through GetItem, so it has to be set before Init runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.TemplateCenter;
using RaldaZa.UIControl;
using DevExpress.XtraEditors.Repository;

namespace RaldaZa.QD2013.工程量.右键菜单窗体
{
    public class 生成目录向导窗体 : Form
    {
        /// <summary>
        /// True only while SzCatalog is rebuilding the trees; tlXmlist_FocusedNodeChanged does
        /// nothing while it is set, so selections made during the rebuild do not start another
        /// round of tree syncing.
        /// </summary>
        private bool _SzCatalog;
        /// <summary>
        /// Set to 1 for the length of ChangeDownCatalog's rebuild of treeView2 and reset to 0 when
        /// it ends.
        /// </summary>
        private int _ChangeDownCatalogLock;
        private XmList _xmList;
        private IDocumentWorkspace _workspace;
        private XmListType _xmListType;
        /// <summary>
        /// Wrappers read by AddCatalog, which looks up the wrapper for a sub-catalog's item here,
        /// and by the closing handler, which closes each wrapper's item.
        /// </summary>
        private readonly List<XmItemPlus> _xmItemPluses = new List<XmItemPlus>();
        /// <summary>
        /// Root Document that BandCatalog walks to build both trees; GenCatalogAndXmItem replaces
        /// it through the GenFirstCatalog property.
        /// </summary>
        private Document _genFirstCatalog;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        /// <summary>
        /// Row list whose DataSource is the form itself; each row's Tag is cast to XmItemPlus
        /// throughout this class.
        /// </summary>
        public RaldaZa.UIControl.cxTreeList tlXmlist;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox cmbKind;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TreeView treeView2;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripButton toolStripButton4;
        private System.Windows.Forms.ToolStripButton toolStripButton3;
        private System.Windows.Forms.Button btnPrev;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.ToolStripButton toolStripButton5;
        private System.Windows.Forms.Button btnCancel;

        public 生成目录向导窗体()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Writes an edited cell back through 常规工具类.SetTreeNodeValue; Init subscribes it to
        /// SetNodeValue.
        /// </summary>
        void DoSetNodeValue(object sender, SetNodeValueEventArgs e)
        {
            常规工具类.SetTreeNodeValue(tlXmlist, e.FieldName, e.Node, e.Value);
        }

        /// <summary>
        /// Rebuilds the children of curItem's node in treeView2. GetCatalogByTag searches only
        /// below the roots, so a wrapper that sits on a root node is never found. When no node
        /// matches, nothing is removed or added and the tree is just expanded. The new children are
        /// tagged with GcCatalog objects, not wrappers, which later wrapper lookups skip.
        /// </summary>
        void ChangeDownCatalog(XmItemPlus curItem)
        {
            treeView2.BeginUpdate();
            _ChangeDownCatalogLock = 1;
            TreeNode selectNode = GetCatalogByTag(curItem, treeView2.Nodes);
            // Removing index 0 until the count reaches zero empties the node's children one by
            // one.
            while (selectNode != null && selectNode.Nodes.Count > 0)
            {
                selectNode.Nodes.RemoveAt(0);
            }
            if (selectNode != null && curItem.XmItem.GcCatalog != null)
            {
                GcCatalog nogcCatalogList = curItem.XmItem.GcCatalog;
                // ToArray takes a snapshot of the sub-catalogs, so the loop does not run over the
                // live Catalogs collection.
                GcCatalog[] catalogLists = nogcCatalogList.Catalogs.ToArray();
                foreach (var subCatalogs in catalogLists)
                {
                    // A null entry still gets a child node, and that node's Tag is null.
                    GcCatalog subCatalog = subCatalogs != null ? subCatalogs as GcCatalog : null;
                    TreeNode childNode = new TreeNode();
                    childNode.Tag = subCatalog;
                    TreeNode[] nodes = new TreeNode[] { childNode };
                    selectNode.Nodes.AddRange(nodes);
                    // The node is added to its parent before 常规工具类.UpdateTreeNodeDisplay is called
                    // on it.
                    常规工具类.UpdateTreeNodeDisplay(childNode);
                }

            }
            treeView2.ExpandAll();
            _ChangeDownCatalogLock = 0;
            treeView2.EndUpdate();
        }


        /// <summary>
        /// Copies template and building data onto the new wrapper xnItemPlus from the treeView2
        /// wrapper that holds item. It first tries a node tagged with item itself; if that node is
        /// missing or not tagged by a wrapper, it scans all of treeView2 for a wrapper whose XmItem
        /// is the same reference as item. xnItemPlus.XmItem.Dwgc must already exist, because it is
        /// written to.
        /// </summary>
        void CopyInfo(XmItemPlus xnItemPlus, object item)
        {
            TreeNode node = GetCatalogByTag(item, treeView2.Nodes);
            if (node == null || !(node.Tag is XmItemPlus))
                node = FindTreeNodes(treeView2.Nodes, (x) =>
                {
                    XmItemPlus tagItem = x.Tag as XmItemPlus;
                    return tagItem != null && (object)tagItem.XmItem == item;
                }, true).FirstOrDefault();
            // With no matching wrapper in treeView2, xnItemPlus is left untouched.
            if (node == null) return;

            XmItemPlus xmitem = (XmItemPlus)node.Tag;
            // The copy happens only when the source has both an MB template and a Dwgc; otherwise
            // the target keeps its own values.
            if (xmitem.MB != null && xmitem.XmItem.Dwgc != null)
            {
                xnItemPlus.MBID = xmitem.MBID;
                xnItemPlus.MB = xmitem.MB;

                xnItemPlus.XmItem.Dwgc.Jsgm = xmitem.XmItem.Dwgc.Jsgm;
                xnItemPlus.XmItem.Dwgc.Lygc = xmitem.XmItem.Dwgc.Lygc;
                // Fl4, Fl6 and Fl5 are set to empty strings instead of being copied, so the new
                // unit starts with those three blank.
                xnItemPlus.XmItem.Dwgc.Fl4 = string.Empty;

                xnItemPlus.XmItem.Dwgc.Gh = xmitem.XmItem.Dwgc.Gh;
                xnItemPlus.XmItem.Dwgc.Fl6 = string.Empty;

                xnItemPlus.XmItem.Dwgc.Jsndglmry = xmitem.XmItem.Dwgc.Jsndglmry;
                xnItemPlus.XmItem.Dwgc.Jsndglmry1 = xmitem.XmItem.Dwgc.Jsndglmry1;
                xnItemPlus.XmItem.Dwgc.Fl5 = string.Empty;
                xnItemPlus.XmItem.Dwgc.Cgjd = xmitem.XmItem.Dwgc.Cgjd;
                xnItemPlus.XmItem.Dwgc.Jsdqjcd = xmitem.XmItem.Dwgc.Jsdqjcd;
                xnItemPlus.XmItem.Dwgc.Djsb = xmitem.XmItem.Dwgc.Djsb;
                xnItemPlus.XmItem.Dwgc.Sgjgcspj = xmitem.XmItem.Dwgc.Sgjgcspj;
                xnItemPlus.XmItem.Dwgc.Fw = xmitem.XmItem.Dwgc.Fw;
                xnItemPlus.XmItem.Dwgc.Jdgs = xmitem.XmItem.Dwgc.Jdgs;
            }

        }
        /// <summary>
        /// Handles curNode, a list row, at the DXGC level. Each FXGC row found under curNode gets a
        /// new catalog made from curItem's catalog, and the first FXGC node in treeView1 loses its
        /// children. Then every direct FXGC child of curNode is deleted and curNode moves to the
        /// front of its siblings. It returns false without touching anything when the wrapper has
        /// no XmItem.
        /// </summary>
        bool GenDxgc(TreeListNode curNode)
        {
            XmItemPlus curItem = (XmItemPlus)curNode.Tag;

            if (curItem.XmItem != null)
            {
                Dxgc curGcInfo = curItem.XmItem.Dxgc;
                this.treeView1.BeginUpdate();
                try
                {
                    TreeListNode[] finds = this.tlXmlist.FindNodes(x =>
                    {
                        XmItemPlus xm = (XmItemPlus)x.Tag;
                        return xm.LB == "FXGC";
                    }, curNode);

                    foreach (TreeListNode node in finds)
                    {
                        XmItemPlus xm = (XmItemPlus)node.Tag;
                        if (xm.LB == "FXGC")
                        {
                            xm.XmItem.GcCatalog.Add(curItem.XmItem.GcCatalog.CreateCatalog());
                            TreeNode fxgcsNode =
                                FindTreeNodes(this.treeView1.Nodes,
                                    (x) =>
                                    {
                                        XmItemPlus xmplus = (XmItemPlus)x.Tag;
                                        return xmplus.LB == "FXGC";
                                    }, true)[0];
                            fxgcsNode.Nodes.Clear();
                        }
                    }
                    TreeList treeManager = this.tlXmlist as TreeList;
                    // Only direct children count here: ParentNode must be curNode itself, so
                    // deeper rows are not removed.
                    finds = treeManager.FindNodes(x => x.ParentNode == curNode);
                    List<TreeListNode> removeNodes = new List<TreeListNode>();
                    foreach (TreeListNode node in finds)
                    {
                        XmItemPlus xm = (XmItemPlus)node.Tag;
                        if (xm.LB == "FXGC")
                            removeNodes.Add(node);
                    }

                    // DeleteCatalog runs before the list removal because it finds the row in
                    // tlXmlist by its tag, and that needs the row to still be present.
                    foreach (TreeListNode delnode in removeNodes)
                    {
                        DeleteCatalog((XmItemPlus)delnode.Tag);
                        treeManager.Nodes.Remove(delnode);
                    }
                    // SetNodeIndex with 0 puts curNode first among its siblings.
                    treeManager.SetNodeIndex(curNode, 0);

                    // BandData rebinds the list, so rows reflect the changed catalogs before the
                    // method returns true.
                    BandData();
                    return true;
                }
                finally
                {
                    // The finally block runs on success and on exceptions, so treeView1's
                    // BeginUpdate is always matched, and treeView2 is rebuilt for curItem either
                    // way.
                    this.treeView1.EndUpdate();
                    this.treeView2.BeginUpdate();
                    this.ChangeDownCatalog(curItem);
                    this.treeView2.EndUpdate();
                }
            }
            return false;
        }

        /// <summary>
        /// Re-creates every direct child row of curNode under curNode, moves curNode to the front,
        /// and rebuilds both trees with BandCatalog. curNode needs at least one child, because the
        /// first child's tag is read right after the lookup. The first DXGC lookup also needs such
        /// a node in treeView1, since [0] throws without one.
        /// </summary>
        bool GenDwgc(TreeListNode curNode)
        {
            XmItemPlus curItem = (XmItemPlus)curNode.Tag;

            if (curItem.XmItem != null)
            {
                Dwgc curGcInfo = curItem.XmItem.Dwgc;
                this.treeView1.BeginUpdate();
                try
                {
                    TreeNode lastNode =
                        FindTreeNodes(this.treeView1.Nodes,
                            (item) =>
                            {
                                XmItemPlus xmItem = (XmItemPlus)item.Tag;
                                return xmItem.LB == "DXGC";
                            }, true)[0];

                    TreeListNode tlNode = this.tlXmlist.FindNode(x => x.ParentNode == curNode);
                    XmItemPlus xm = (XmItemPlus)tlNode.Tag;

                    TreeList treeManager = this.tlXmlist as TreeList;
                    List<TreeListNode> movedNodes = new List<TreeListNode>();
                    while (tlNode != null)
                    {
                        XmItemPlus xmitem = (XmItemPlus)tlNode.Tag;

                        // The child's Parent is cleared before its wrapper is appended again as a
                        // new row under curNode.
                        xmitem.XmItem.Parent = null;
                        TreeListNode lastTreeNode = treeManager.AppendNode(xmitem, curNode);
                        movedNodes.Add(tlNode);
                        movedNodes.Add(lastTreeNode);

                        treeManager.FocusedNode = lastTreeNode;
                        treeManager.Nodes.Remove(tlNode);
                        // movedNodes stops the lookup from finding rows it already handled. For
                        // children A and B, the first pass appends A2 and removes A. The next
                        // lookup skips A and A2 and finds B, then appends B2. After that only A2
                        // and B2 remain, both excluded, so FindNode returns null and the loop
                        // ends.
                        tlNode = this.tlXmlist.FindNode(x => x.ParentNode == curNode && !movedNodes.Contains(x));
                    };
                    treeManager.SetNodeIndex(curNode, 0);
                    // Only the first child's item, captured before the loop as xm, gets curItem's
                    // Parent.
                    xm.XmItem.Parent = curItem.XmItem.Parent;
                    BandCatalog();
                    return true;
                }
                finally
                {
                    this.treeView1.EndUpdate();
                    // treeView2 is refreshed for curItem after treeView1's update ends, whether or
                    // not the body threw.
                    this.ChangeDownCatalog(curItem);
                }
            }
            return false;
        }

        /// <summary>
        /// Creates a new DXGC item and fills it with blank DWGC items modeled on the current
        /// project's units. curItem's catalog is first inserted at the top of treeView1's DXGCS
        /// node. Then one DWGC item is created for each catalog under firstCatalog.FirstChild, and
        /// each of them gets template and Dwgc data from the matching treeView2 wrapper. The DXGCS,
        /// curItem and DWGCS lookups each index [0], so all three nodes must exist in treeView1.
        /// </summary>
        bool GenFxgc(TreeListNode curNode)
        {
            XmItemPlus curItem = (XmItemPlus)curNode.Tag;

            Fxgc firstCatalog = curItem.XmItem.Fxgc;
            TreeNode dxgcsNode =
                FindTreeNodes(this.treeView1.Nodes,
                    (x) =>
                    {
                        XmItemPlus curXmItem = (XmItemPlus)x.Tag;
                        return curXmItem.LB == "DXGCS";
                    }, true)[0];

            this.treeView1.BeginUpdate();
            try
            {
                if (curItem.XmItem != null)
                {
                    TreeNode itemNode =
                        FindTreeNodes(this.treeView1.Nodes,
                            (x) =>
                            {
                                object tag = x.Tag;
                                return tag == curItem;
                            }, true)[0];
                    TreeNode dwgcsNode =
                        FindTreeNodes(this.treeView1.Nodes,
                            (x) =>
                            {
                                XmItemPlus xmItem = (XmItemPlus)x.Tag;
                                return xmItem.LB == "DWGCS";
                            }, true)[0];

                    InsertCatalog(dxgcsNode, curItem);

                    XmItem lastDxgcXmItem = new XmItem();
                    lastDxgcXmItem.CatalogLevel = "DXGC";
                    lastDxgcXmItem.Name = "新单项工程";
                    // The Guid comes from 常规工具类.GetCurrentMaxItemIDByLB for the "DXGC" level; the
                    // DWGC items below get theirs the same way for "DWGC".
                    lastDxgcXmItem.Guid = 常规工具类.GetCurrentMaxItemIDByLB(this._workspace, this._xmList, "DXGC");
                    lastDxgcXmItem.Dxgc = new Dxgc();

                    if (firstCatalog != null)
                    {
                        foreach (GcCatalog subDwgcs in firstCatalog.FirstChild.Catalogs)
                        {
                            // 创建空白单位工程

                            XmItem lastDwgcXmItem = new XmItem();
                            lastDwgcXmItem.CatalogLevel = "DWGC";
                            lastDwgcXmItem.Name = "新单位工程";
                            lastDwgcXmItem.Guid = 常规工具类.GetCurrentMaxItemIDByLB(this._workspace, this._xmList, "DWGC");
                            lastDwgcXmItem.Dwgc = new Dwgc();
                            // Jdgs is copied from the workspace's active catalog only when that
                            // catalog is a Dwgc; otherwise the new unit's Jdgs is null.
                            lastDwgcXmItem.Dwgc.Jdgs = this._workspace.ActiveCatalog is Dwgc ? ((Dwgc)this._workspace.ActiveCatalog).Jdgs : null;
                            var lastXmItem = new XmItemPlus() { XmItem = lastDwgcXmItem };

                            // targetXm wraps the existing XmList item for subDwgcs. Only its
                            // XmItem reference is passed on, and CopyInfo matches on it in
                            // treeView2.
                            var targetXm = new XmItemPlus() { XmItem = this.XmList.GetItem(subDwgcs) };
                            CopyInfo(lastXmItem, targetXm.XmItem);

                            常规工具类.FillDataToSecondCatalog(lastXmItem, targetXm.XmItem);

                            // CreateCatalog is called again on each pass, and the unit's own
                            // catalog is added to the catalog it returns; the unit item is then
                            // registered in ContainerFactory.XmList.
                            RaldaZa.QD2013.Model.GcCatalog tmpCatalog = lastDxgcXmItem.Dxgc.CreateCatalog();
                            tmpCatalog.Add(lastDwgcXmItem.Dwgc.CreateCatalog());
                            ContainerFactory.XmList.Add(lastDwgcXmItem);
                        }
                        if (firstCatalog.FirstChild.FirstChild != null)
                        {
                            // This runs only when a third catalog level exists. Each FXGC catalog
                            // there marks new catalogs, made from the new DXGC item and from the
                            // existing item's Dwgc, with TypeInfo "FXGC".
                            foreach (GcCatalog fxgc in firstCatalog.FirstChild.FirstChild.Catalogs)
                            {
                                // Despite the name, this is the existing item that XmList holds
                                // for the fxgc catalog, not a newly created unit.
                                XmItem lastDwgcXmItem = this.XmList.GetItem(fxgc);
                                lastDxgcXmItem.Dxgc.CreateCatalog().TypeInfo = "FXGC";
                                lastDwgcXmItem.Dwgc.CreateCatalog().CreateCatalog().TypeInfo = "FXGC";
                            }
                        }
                    }

                    // The DXGC item is added only after all its units are in place; BandData then
                    // rebinds the list.
                    ContainerFactory.XmList.Add(lastDxgcXmItem);

                    BandData();
                    return true;
                }
                return false;
            }
            finally
            {
                this.treeView1.EndUpdate();
            }
        }

        /// <summary>
        /// Puts xmItemPlus's catalog first under findNode in treeView2-style display and, if a row
        /// is focused, appends the wrapper as a child row. The catalog is the item's own GcCatalog,
        /// or one created from Dxgc or Dwgc according to XmItem.LB. Any other LB leaves it null.
        /// The delete handler switch in InternalGcCatalog reads the wrapper's LB instead, which is
        /// a separate property.
        /// </summary>
        void InsertCatalog(TreeNode findNode, XmItemPlus xmItemPlus)
        {
            XmItem lastXmItem = xmItemPlus.XmItem;
            GcCatalog curCatalog = findNode.Tag as GcCatalog;
            TreeNode curNode = new TreeNode();

            GcCatalog catalog = lastXmItem.GcCatalog as GcCatalog;
            if (catalog == null)
            {
                string lb = lastXmItem.LB;
                switch (lb)
                {
                    case "DXGC":
                        {
                            catalog = lastXmItem.Dxgc.CreateCatalog();
                            break;
                        }
                    case "DWGC":
                        {
                            catalog = lastXmItem.Dwgc.CreateCatalog();
                            break;
                        }

                }
            }

            InternalGcCatalog(catalog, xmItemPlus);

            curNode.Tag = catalog;
            // Insert at 0, unlike AddCatalog's AddRange, puts the new node at the top of
            // findNode's children.
            findNode.Nodes.Insert(0, curNode);
            常规工具类.UpdateTreeNodeDisplay(curNode);

            // The catalog is inserted into findNode's catalog only when that catalog exists and is
            // not already the item's Parent.
            if (curCatalog != null && curCatalog != lastXmItem.Parent)
            {
                curCatalog.InsertToFirst(catalog);
            }

            findNode.EnsureVisible();

            if (this.tlXmlist.FocusedNode != null)
            {
                TreeListNode treeNode = this.tlXmlist.FocusedNode;
                TreeList treeManager = this.tlXmlist as TreeList;
                // Parent is set to the catalog before the row is appended, so the new row's item
                // already points at its catalog.
                xmItemPlus.XmItem.Parent = catalog;
                TreeListNode lastTreeNode = treeManager.AppendNode(xmItemPlus, treeNode);
                treeManager.FocusedNode = lastTreeNode;
                // The row that was focused before the append moves to the first position among its
                // own siblings.
                treeManager.SetNodeIndex(treeNode, 0);
            }
        }

        /// <summary>
        /// Appends where InsertCatalog prepends. It first runs Db查询.ExceSql with the workspace and
        /// the item. New catalogs, and one child created from each, get IsCalcProcedureAdded set to
        /// false. The catalog is always added to findNode's catalog, with no Parent check, and no
        /// row is reordered. For a DXGC item it then recurses into the sub-catalogs two levels
        /// below the new catalog.
        /// </summary>
        void AddCatalog(TreeNode findNode, XmItemPlus xmItemPlus)
        {
            XmItem lastXmItem = xmItemPlus.XmItem;
            Db查询.ExceSql(this.Workspace, lastXmItem);
            GcCatalog curCatalog = findNode.Tag as GcCatalog;
            TreeNode curNode = new TreeNode();
            GcCatalog catalog = lastXmItem.GcCatalog as GcCatalog;
            if (catalog == null)
            {
                string lb = lastXmItem.LB;
                switch (lb)
                {
                    case "DXGC":
                        {
                            catalog = lastXmItem.Dxgc.CreateCatalog();
                            catalog.IsCalcProcedureAdded = false;
                            catalog.CreateCatalog().IsCalcProcedureAdded = false;
                            break;
                        }
                    case "DWGC":
                        {
                            catalog = lastXmItem.Dwgc.CreateCatalog();
                            catalog.IsCalcProcedureAdded = false;
                            catalog.CreateCatalog().IsCalcProcedureAdded = false;
                            break;
                        }

                }
            }

            InternalGcCatalog(catalog, xmItemPlus);

            curNode.Tag = catalog;
            TreeNode[] childNode1 = new TreeNode[] { curNode };
            findNode.Nodes.AddRange(childNode1);
            常规工具类.UpdateTreeNodeDisplay(curNode);
            findNode.EnsureVisible();

            if (this.tlXmlist.FocusedNode != null)
            {
                TreeListNode treeNode = this.tlXmlist.FocusedNode;
                TreeList treeManager = this.tlXmlist as TreeList;
                if (treeManager != null)
                {
                    xmItemPlus.XmItem.Parent = catalog;
                    TreeListNode lastTreeNode = treeManager.AppendNode(xmItemPlus, treeNode);
                    treeManager.FocusedNode = lastTreeNode;
                }
            }

            if (curCatalog != null) curCatalog.Add(catalog);

            if (lastXmItem.LB == "DXGC")
            {
                TreeNode lastNode =
                    FindTreeNodes(this.treeView1.Nodes,
                        (x) =>
                        {
                            XmItemPlus xmItem = (XmItemPlus)x.Tag;
                            return xmItem.LB == "DXGC";
                        }, true)[0];
                // catalog.FirstChild.FirstChild must exist here; the loop reads its Catalogs
                // without a null check.
                var items = catalog.FirstChild.FirstChild.Catalogs;
                foreach (GcCatalog subfirstcatalog in items)
                {
                    XmItem subXmItem = this.XmList.GetItem(subfirstcatalog);
                    // Sub-items without a wrapper in _xmItemPluses are skipped entirely, so they
                    // get neither a handler nor a node.
                    XmItemPlus xm = this._xmItemPluses.FirstOrDefault(x => x.XmItem == subXmItem);
                    if (xm == null)
                        continue;

                    // searchAllChildren is false, so only direct children of the first DXGC node
                    // in treeView1 are compared, by reference, to the wrapper.
                    TreeNode findsubnode =
                        FindTreeNodes(lastNode.Nodes,
                            (x) =>
                            {
                                return x.Tag == xm;
                            }, false).FirstOrDefault();
                    // The delete handler is registered even when no node is found; the recursive
                    // AddCatalog call happens only when one is found.
                    InternalGcCatalog(subfirstcatalog, xm);
                    if (findsubnode != null)
                        AddCatalog(findsubnode, xm);
                }
            }
        }

        /// <summary>
        /// Detaches xm's catalog from its parent and removes its node from under the focused list
        /// node. After that, the left tree is refreshed for xm.
        /// </summary>
        void DeleteCatalog(XmItemPlus xm)
        {
            // The treeView2 node is looked up first by the wrapper and, failing that, by the
            // item's Parent catalog; its Index is what the delete event receives.
            TreeNode node = GetCatalogByTag(xm, treeView2.Nodes);
            if (node == null && xm.XmItem.Parent != null)
                node = GetCatalogByTag(xm.XmItem.Parent, treeView2.Nodes);
            GcCatalog preCatalogList = null;
            GcCatalog curCatalog = null;

            // The item's Parent is curCatalog and the grandparent is preCatalogList; a Parent that
            // is not a GcCatalog leaves both null.
            if (xm.XmItem.Parent != null)
            {
                curCatalog = xm.XmItem.Parent as GcCatalog;
                preCatalogList = curCatalog == null ? null : curCatalog.Parent as GcCatalog;
            }
            if (curCatalog != null)
            {
                GcCatalog removeCatalog = curCatalog as GcCatalog;
                // The event is raised with 删除其他类型 before the list removal. What gets removed from
                // the grandparent's GetCatalogs() list is the item's parent catalog, not a catalog
                // of the item itself.
                DataTreeViewContainer.触发删除其他类型事件(node.Index, removeCatalog, GcCatalog.ItemChangedType.删除其他类型);
                if (preCatalogList != null) preCatalogList.GetCatalogs().Remove(curCatalog);
            }
            if (this.tlXmlist.FocusedNode != null)
            {
                TreeListNode treeNode = this.tlXmlist.FocusedNode;
                TreeList treeManager = this.tlXmlist as TreeList;
                if (treeManager != null)
                {
                    // Only a direct child of the focused row that carries this exact wrapper is
                    // removed; a row elsewhere in the list is left alone.
                    TreeListNode findNode = treeManager.FindNode(x => x.ParentNode == treeNode && x.Tag == xm);
                    if (findNode != null && treeNode.Nodes.Contains(findNode))
                    {
                        treeManager.BeginDataUpdate();
                        treeManager.Nodes.Remove(findNode);
                        treeManager.EndDataUpdate();
                    }
                }
            }

            // Last, ChangeNodeVisble updates treeView1 for the item's level.
            this.ChangeNodeVisble(xm);
        }

        /// <summary>
        /// Returns the first node, in depth-first order, below any root of nodes whose Tag is the
        /// same reference as item; the roots themselves are never compared. Select is lazy, so the
        /// search stops at the first root with a hit. For roots R1 and R2 with matches under both,
        /// the match under R1 wins.
        /// </summary>
        TreeNode GetCatalogByTag<T>(T item, TreeNodeCollection nodes)
        {
            Func<TreeNode, TreeNode> findAction = (node) =>
            {
                TreeNode[] allNodes = FindTreeNodes(node.Nodes,
                    (x) =>
                    {
                        object xitem = x.Tag;
                        return xitem == (object)item;
                    }, true);
                if (allNodes != null && allNodes.Length > 0)
                {
                    return allNodes[0];
                }
                return null;
            };
            return nodes.Cast<TreeNode>().Select(x => findAction(x)).FirstOrDefault(x => x != null);
        }

        /// <summary>
        /// Collects matches in pre-order, so a node comes before its own children. With
        /// searchAllChildren false, only the given collection is tested, one level deep.
        /// </summary>
        static TreeNode[] FindTreeNodes(TreeNodeCollection nodes, Func<TreeNode, bool> match, bool searchAllChildren)
        {
            List<TreeNode> result = new List<TreeNode>();
            foreach (TreeNode node in nodes)
            {
                if (match(node)) result.Add(node);
                if (searchAllChildren && node.Nodes.Count > 0) result.AddRange(FindTreeNodes(node.Nodes, match, true));
            }
            return result.ToArray();
        }

        /// <summary>
        /// Reads a cell through 常规工具类.GetTreeNodeValue.
        /// </summary>
        void DoGetNodeValue(object sender, GetNodeValueEventArgs e)
        {
            e.Value = 常规工具类.GetTreeNodeValue(tlXmlist, e.FieldName, e.Node);
        }

        #region 属性
        /// <summary>
        /// The setter rejects null with an ArgumentException; before the first set, the getter
        /// returns null.
        /// </summary>
        public XmList XmList
        {
            get { return this._xmList; }
            set
            {
                if (value == null) throw (new ArgumentException("XmList属性的值不能为空", "XmList"));
                this._xmList = value;
            }
        }

        /// <summary>
        /// Also rejects null; Workspace is passed to Db查询.ExceSql and to the ID and settings calls.
        /// </summary>
        public IDocumentWorkspace Workspace
        {
            get { return this._workspace; }
            set
            {
                if (value == null) throw (new ArgumentException("Workspace属性的值不能为空", "Workspace"));
                this._workspace = value;
            }
        }

        /// <summary>
        /// No check here; the value decides whether Init builds a new catalog and which
        /// GetTreeListNodeValue overload is used.
        /// </summary>
        public XmListType XmListType { get { return this._xmListType; } set { this._xmListType = value; } }
        #endregion

        #region 初始化
        /// <summary>
        /// Each call subscribes the two value handlers again, so repeated calls make every cell
        /// request and edit run more than once.
        /// </summary>
        public void Init()
        {
            // 绑定工程目录和工程内容
            常规工具类.UpdateTreeListCellStyle(this.tlXmlist);
            GetNodeValueEventHandler getValue = (s, e) =>
            {
                // For new projects the extra true argument is passed to
                // 常规工具类.GetTreeListNodeValue; otherwise the shorter overload is used.
                if (this.XmListType == XmListType.新建项目)
                {
                    常规工具类.GetTreeListNodeValue(this.tlXmlist, s, e, true);
                    return;
                }
                常规工具类.GetTreeListNodeValue(this.tlXmlist, s, e);
            };
            SetNodeValueEventHandler setValue = DoSetNodeValue;

            this.tlXmlist.SetNodeValue += setValue;
            this.tlXmlist.GetNodeValue += getValue;
            // DataSource is set after both handlers are attached, so values requested during
            // binding already go through them.
            this.tlXmlist.DataSource = this;

            // BeginInit and EndInit bracket the clear and refill, so the combo settles once after
            // all kinds are added.
            this.cmbKind.BeginInit();
            this.cmbKind.Items.Clear();
            foreach (灌入框选项对照.gclb item in 灌入框选项对照.单项目登录工程类别选项)
            {
                this.cmbKind.Items.Add(item.项目类型);
            }
            this.cmbKind.EndInit();

            // 绑定级别目录和文件列表
            BandData();
            // 生成级别目录
            if (XmListType == XmListType.新建项目)
            {
                GenCatalogAndXmItem();
            }
        }
        #endregion

        #region 绑定显示
        /// <summary>
        /// Mirrors up to three levels of _genFirstCatalog into both trees. The top two levels take
        /// CurItem, and the third takes XmList.GetItem. Each tree gets its own new wrapper around
        /// the same XmItem, so a wrapper reference from one tree never matches a tag in the other.
        /// Afterwards it selects treeView1's first node, calls SzCatalog with the focused row's
        /// kind, and raises TopMost.
        /// </summary>
        void BandCatalog()
        {
            JDRule rule = new JDRule(this._genFirstCatalog);
            var nodes = treeView1.Nodes;

            nodes.Clear();
            treeView2.Nodes.Clear();
            // With no _genFirstCatalog, or no first child, both trees stay empty after the clears.
            GcCatalog catalog = this._genFirstCatalog == null ? null : this._genFirstCatalog.FirstChild;
            if (catalog != null)
            {
                TreeNode curNode1 = new TreeNode();
                curNode1.Tag = new XmItemPlus() { XmItem = catalog.CurItem };
                TreeNode[] childNode1 = new TreeNode[] { curNode1 };
                nodes.AddRange(childNode1);
                TreeNode curNode2 = new TreeNode();
                curNode2.Tag = new XmItemPlus() { XmItem = catalog.CurItem };
                TreeNode[] childNode2 = new TreeNode[] { curNode2 };
                this.treeView2.Nodes.AddRange(childNode2);

                catalog = catalog.FirstChild as GcCatalog;
                if (catalog != null)
                {
                    TreeNode curNode3 = new TreeNode();
                    curNode3.Tag = new XmItemPlus() { XmItem = catalog.CurItem };
                    TreeNode[] childNode3 = new TreeNode[] { curNode3 };
                    curNode1.Nodes.AddRange(childNode3);

                    TreeNode curNode4 = new TreeNode();
                    curNode4.Tag = new XmItemPlus() { XmItem = catalog.CurItem };
                    TreeNode[] childNode4 = new TreeNode[] { curNode4 };
                    curNode2.Nodes.AddRange(childNode4);

                    catalog = catalog.FirstChild as GcCatalog;
                    if (catalog != null)
                    {
                        TreeNode curNode5 = new TreeNode();
                        curNode5.Tag = new XmItemPlus() { XmItem = this.XmList.GetItem(catalog) };
                        TreeNode[] childNode5 = new TreeNode[] { curNode5 };
                        curNode3.Nodes.AddRange(childNode5);

                        TreeNode curNode6 = new TreeNode();
                        curNode6.Tag = new XmItemPlus() { XmItem = this.XmList.GetItem(catalog) };
                        TreeNode[] childNode6 = new TreeNode[] { curNode6 };
                        curNode4.Nodes.AddRange(childNode6);

                        JDRule checkRule = new JDRule(catalog);
                    }
                }

            }


            this.treeView1.ExpandAll();
            // Selecting the root raises AfterSelect, which calls LocateNode and moves the list
            // focus to the matching row.
            if (this.treeView1.Nodes.Count > 0) this.treeView1.SelectedNode = this.treeView1.Nodes[0];
            this.treeView2.ExpandAll();

            this.SzCatalog(this.GetSelectedKind());
            this.TopMost = true;

        }

        /// <summary>
        /// DataSource goes to null and back to the form, so the list drops its rows and reloads
        /// them from the value handlers. It then expands and focuses the first row, which raises
        /// FocusedNodeChanged.
        /// </summary>
        void BandData()
        {
            this.tlXmlist.CollapseAll();
            this.tlXmlist.DataSource = null;
            this.tlXmlist.DataSource = this;
            this.tlXmlist.ExpandAll();
            if (this.tlXmlist.Nodes.FirstNode != null) this.tlXmlist.FocusedNode = this.tlXmlist.Nodes.FirstNode;
        }
        #endregion

        /// <summary>
        /// Returns the treeListColumn3 cell of the focused row, which is edited with cmbKind; with
        /// no focus, or a value that is not a string, it returns null.
        /// </summary>
        string GetSelectedKind()
        {
            if (this.tlXmlist.FocusedNode == null) return null;
            return this.tlXmlist.FocusedNode.GetValue(this.treeListColumn3) as string;
        }

        /// <summary>
        /// The trees are cleared only when the sender is a BaseEdit; SzCatalog is called either way
        /// and, for a null kind, just resets the buttons.
        /// </summary>
        void cmbKind_SelectedIndexChanged(object sender, EventArgs e)
        {
            DevExpress.XtraEditors.BaseEdit editor = sender as DevExpress.XtraEditors.BaseEdit;
            string kind = editor != null ? editor.Text : null;
            if (kind != null)
            {
                this.treeView1.Nodes.Clear();
                this.treeView2.Nodes.Clear();
            }
            this.SzCatalog(kind);
        }

        /// <summary>
        /// Moves the focused row one place among its siblings. With siblings A, B, C and B focused,
        /// B takes C's index 2, giving A, C, B. If C is focused, it has no next sibling, so it
        /// takes B's index 1 instead. Root rows, which have no ParentNode, never move. btnPrev,
        /// btnNext and toolStripButton1 all use this handler.
        /// </summary>
        void toolStripButton1_Click(object sender, EventArgs e)
        {
            if (this.tlXmlist.FocusedNode != null)
            {
                XmItemPlus curItem = (XmItemPlus)this.tlXmlist.FocusedNode.Tag;
                if (curItem != null)
                {
                    TreeList treeManager = this.tlXmlist as TreeList;
                    TreeListNode curNode = treeManager.FindNode(x => x.Tag == curItem);
                    if (curNode != null && curNode.ParentNode != null)
                    {
                        treeManager.BeginDataUpdate();
                        if (curNode.NextNode != null)
                        {
                            TreeListNode afterNode = curNode.NextNode;
                            treeManager.SetNodeIndex(curNode, treeManager.GetNodeIndex(afterNode));
                        }
                        else
                        {
                            TreeListNode preNode = curNode.PrevNode;
                            if (preNode != null) treeManager.SetNodeIndex(curNode, treeManager.GetNodeIndex(preNode));
                        }
                        treeManager.EndDataUpdate();
                    }
                }
            }
        }

        public Document GenFirstCatalog { get { return this._genFirstCatalog; } set { this._genFirstCatalog = value; } }

        /// <summary>
        /// Builds a new catalog Document for the selected kind and stores it as GenFirstCatalog.
        /// The first pass maps each GcCatalog found on wrappers below treeView1's roots to its
        /// wrapper in dir. The second pass walks treeView2 and adds one new catalog and item per
        /// wrapper at the level its LB picks.
        /// </summary>
        void GenCatalogAndXmItem()
        {
            Document newCatalog = 常规工具类.GetFirstCatalog(this.GetSelectedKind());
            this.GenFirstCatalog = newCatalog;

            var dir = new Dictionary<GcCatalog, XmItemPlus>();
            foreach (TreeNode node in this.treeView1.Nodes)
            {
                Action<TreeNodeCollection> action = null;
                action = (nodes) =>
                {
                    foreach (TreeNode subnode in nodes)
                    {
                        XmItemPlus curItem = subnode.Tag as XmItemPlus;
                        if (curItem != null)
                        {
                            GcCatalog catalog = curItem.XmItem != null ? curItem.XmItem.GcCatalog as GcCatalog : null;
                            if (catalog != null)
                            {
                                dir[catalog] = curItem;
                            }
                        }
                        if (subnode.Nodes.Count > 0) action(subnode.Nodes);
                    }
                };
                if (node.Nodes.Count > 0) action(node.Nodes);
            }


            foreach (TreeNode node in this.treeView2.Nodes)
            {
                Action<TreeNodeCollection, GcCatalog> action = null;
                action = (nodes, catalogs) =>
                {
                    foreach (TreeNode subnode in nodes)
                    {
                        XmItemPlus curItem = subnode.Tag as XmItemPlus;
                        // GetLastCatalog is the default target; the switch overrides it for the
                        // three known levels, and any other LB keeps it.
                        GcCatalog subCatalogs = newCatalog.GetLastCatalog();
                        if (curItem != null)
                        {
                            switch (curItem.LB)
                            {
                                case "DXGC":
                                    subCatalogs = newCatalog.FirstChild;
                                    break;
                                case "DWGC":
                                    subCatalogs = newCatalog.FirstChild.FirstChild;
                                    break;
                                case "FXGC":
                                    subCatalogs =
                                    newCatalog.FirstChild.FirstChild.FirstChild ?? subCatalogs;
                                    break;
                            }
                        }
                        else
                        {
                            // A node without a wrapper tag, such as a GcCatalog child added by
                            // ChangeDownCatalog, ends the loop over its whole sibling collection.
                            break;
                        }
                        int count = nodes.Count;
                        if (subCatalogs != null)
                        {
                            GcCatalog catalog = subCatalogs.Add();
                            // The new wrapper copies LB, MBID and MBMC but not MB or Province; the
                            // new item's CatalogLevel is the same LB value.
                            XmItemPlus xmItemPlus = new XmItemPlus { XmItem = new XmItem { CatalogLevel = curItem.LB, GcCatalog = catalog }, LB = curItem.LB,
                                                                      MBID = curItem.MBID, MBMC = curItem.MBMC };
                            // CurItem points the catalog back at its new item, and
                            // InternalGcCatalog then attaches the delete prompt for that level.
                            catalog.CurItem = xmItemPlus.XmItem;
                            InternalGcCatalog(catalog, xmItemPlus);
                            this.TopMost = true;
                            if (count == 0 && subnode.Nodes.Count > 0)
                            {
                                catalogs = subCatalogs;
                            }
                        }

                        if (subnode.Nodes.Count > 0)
                            action(subnode.Nodes, catalogs);
                    }
                };
                if (node.Nodes.Count > 0) action(node.Nodes, newCatalog);
            }
        }

        /// <summary>
        /// Registers a pre-change handler that lets every change through except 删除. For 删除 it shows
        /// an OK/Cancel prompt naming xmlx1.Bm and allows the delete only on OK. The DXGC prompt
        /// adds that other items of the same kind are deleted too. Any LB other than the three
        /// levels registers nothing.
        /// </summary>
        void InternalGcCatalog(RaldaZa.QD2013.Model.GcCatalog catalog, XmItemPlus xmItemPlus)
        {
            switch (xmItemPlus.LB)
            {
                case "DXGC":
                    {
                        catalog.AddRemoveChangePreHandler(
                            (GcCatalog _catalog, Xmlx xmlx1, Xmlx xmlx2, GcCatalog.ItemChangedType state) =>
                            {
                                if (state != GcCatalog.ItemChangedType.删除)
                                    return true;

                                string msg = string.Format("并删除其他同类工程,你确定删除编码为{0}的工程吗？", xmlx1.Bm);
                                return MessageBox.Show(msg, "提示", MessageBoxButtons.OKCancel,
                                                      MessageBoxIcon.Question) == DialogResult.OK;
                            });
                        break;
                    }
                case "DWGC":
                case "FXGC":
                    {
                        catalog.AddRemoveChangePreHandler(
                            (GcCatalog _catalog, Xmlx xmlx1, Xmlx xmlx2, GcCatalog.ItemChangedType state) =>
                            {
                                if (state != GcCatalog.ItemChangedType.删除)
                                    return true;
                                string msg = string.Format("你确定删除编码为{0}的工程吗？", xmlx1.Bm);
                                return MessageBox.Show(msg, "提示", MessageBoxButtons.OKCancel,
                                                      MessageBoxIcon.Question) == DialogResult.OK;
                            });
                        break;
                    }
            }
        }

        void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Nodes whose tags are not wrappers are ignored; this covers the designer's
            // placeholder nodes, whose Tags are null.
            XmItemPlus xm = e.Node.Tag as XmItemPlus;
            if (xm == null)
            {
                return;
            }
            this.LocateNode(xm);
        }

        /// <summary>
        /// Focuses the row whose Tag is this exact wrapper and scrolls to it. If no row carries it,
        /// FindNode returns null and that null becomes FocusedNode.
        /// </summary>
        void LocateNode(XmItemPlus xm)
        {

            if (this.tlXmlist == null || xm == null) return;

            this.tlXmlist.BeginUpdate();

            TreeList treeManager = this.tlXmlist as TreeList;
            if (treeManager != null)
            {
                treeManager.FocusedNode = treeManager.FindNode(x => x.Tag == xm);
                treeManager.MakeNodeVisible(treeManager.FocusedNode);
            }
            this.tlXmlist.EndUpdate();
        }

        /// <summary>
        /// Updates treeView1 after an item changes, by level. For DWGC it finds the nearest parent
        /// item with Isdxgc through GetParentXmitem, adds a catalog created from the item's Parent
        /// to that item's catalog, and rebuilds with BandCatalog. FXGC does the same with Isdwgc
        /// but also needs XmItem and Parent to be set. DXGC and any other LB change nothing.
        /// </summary>
        void ChangeNodeVisble(XmItemPlus xm)
        {
            if (treeView1 == null)
            {
                return;
            }

            if (xm == null)
            {
                return;
            }
            treeView1.BeginUpdate();
            Func<TreeNode, TreeNode> findAction = (node) =>
            {
                TreeNode[] allNodes = FindTreeNodes(node.Nodes,
                    (x) =>
                    {
                        object item = x.Tag;

                        return item == xm;
                    }, true);
                if (allNodes != null && allNodes.Length > 0)
                {
                    return allNodes[0];
                }
                return null;
            };
            TreeNode findNode;
            switch (xm.LB)
            {
                case "DXGC":
                    findNode = treeView1.Nodes.Cast<TreeNode>().Select(x => findAction(x)).FirstOrDefault(x => x != null);
                    break;
                case "DWGC":
                    {
                        XmItemPlus xmitempuls =
                            this.tlXmlist.GetParentXmitem(x => { XmItemPlus xmitem = (XmItemPlus)x; return xmitem.XmItem.Isdxgc; });
                        GcCatalog catalog = xmitempuls != null && xmitempuls.XmItem != null ? xmitempuls.XmItem.GcCatalog as GcCatalog : null;

                        if (catalog != null)
                        {
                            catalog.Add(xm.XmItem.Parent.CreateCatalog() as GcCatalog);
                            findNode = treeView1.Nodes.Cast<TreeNode>().Select(x => findAction(x)).FirstOrDefault(x => x != null);
                            treeView1.Nodes.Clear();
                            BandCatalog();
                        }

                        break;

                    }
                case "FXGC":
                    {
                        XmItemPlus xmitempuls =
                            this.tlXmlist.GetParentXmitem(x => { XmItemPlus xmitem = (XmItemPlus)x; return xmitem.XmItem.Isdwgc; });
                        GcCatalog catalog = xmitempuls != null && xmitempuls.XmItem != null ? xmitempuls.XmItem.GcCatalog as GcCatalog : null;
                        if (catalog != null && xm.XmItem != null)
                        {
                            if (xm.XmItem.Parent != null)
                            {
                                catalog.Add(xm.XmItem.Parent.CreateCatalog() as GcCatalog);

                                findNode = treeView1.Nodes.Cast<TreeNode>().Select(x => findAction(x)).FirstOrDefault(x => x != null);
                                treeView1.Nodes.Clear();
                                BandCatalog();
                                break;
                            }
                        }

                        break;
                    }
            }
            treeView1.EndUpdate();
        }

        void treeView2_MouseClick(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Each wrapper's XmItem is cast to IDocumentWorkspace; Cast throws if one does not
        /// implement it. A null item passes the cast and leads to closing a newly created empty
        /// Document instead.
        /// </summary>
        void 生成目录向导窗体_FormClosing(object sender, FormClosingEventArgs e)
        {
            foreach (IDocumentWorkspace item in this._xmItemPluses.Select(x => x.XmItem).Cast<IDocumentWorkspace>())
            {
                if (item != null)
                {
                    item.CloseDocument();
                }
                else
                {
                    常规工具类.CloseWorkspaceDocument(new RaldaZa.QD2013.Model.Document());
                }
            }
        }

        /// <summary>
        /// Selects nodes in both trees to match the focused row, unless a rebuild is running or
        /// treeView2 already shows this wrapper. DXGC searches below every treeView2 root. DWGC and
        /// FXGC search below the children of the first root, and FXGC then narrows to that node's
        /// children, falling back to it. The ChangeDownCatalog calls use fixed paths into
        /// treeView1, so the tree must have that depth.
        /// </summary>
        void tlXmlist_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            XmItemPlus xmlm = this.tlXmlist.FocusedNode != null ? this.tlXmlist.FocusedNode.Tag as XmItemPlus : null;
            TreeNode curNode = null;

            if (xmlm == null)
            {
                return;
            }

            if (!this._SzCatalog)
            {
                if (this.treeView2.SelectedNode == null || treeView2.SelectedNode.Tag != xmlm)
                {
                    Func<TreeNode, TreeNode> findAction = (node) =>
                    {
                        TreeNode[] foundNodes = FindTreeNodes(node.Nodes,
                            (item2) =>
                            {
                                object tag = item2.Tag;
                                return tag == xmlm;
                            }, true);
                        if (foundNodes != null && foundNodes.Length > 0)
                        {
                            return foundNodes[0];
                        }
                        return null;
                    };
                    if (xmlm.LB != null)
                    {
                        switch (xmlm.LB)
                        {
                            case "DXGC":
                                curNode = this.treeView2.Nodes.Cast<TreeNode>().Select(x => findAction(x)).FirstOrDefault(x => x != null);
                                break;
                            case "DWGC":
                                {
                                    curNode =
                                        this.treeView2.Nodes[0].Nodes.Cast<TreeNode>().Select(x => findAction(x)).
                                            FirstOrDefault(x => x != null);
                                    // For DWGC, treeView2 is rebuilt below the wrapper on
                                    // treeView1's first second-level node, not below the found
                                    // node.
                                    this.ChangeDownCatalog(
                                        (XmItemPlus)this.treeView1.Nodes[0].Nodes[0].Tag);
                                    break;
                                }
                            case "FXGC":
                                {
                                    curNode =
                                        this.treeView2.Nodes[0].Nodes.Cast<TreeNode>().Select(x => findAction(x)).
                                            FirstOrDefault(x => x != null);
                                    // FXGC rebuilds the found DWGC-level node first and then
                                    // searches its fresh children, so the lookup sees the current
                                    // sub-catalogs.
                                    this.ChangeDownCatalog((XmItemPlus)curNode.Tag);
                                    curNode =
                                        curNode.Nodes.Cast<TreeNode>().Select(x => findAction(x)).
                                            FirstOrDefault(x => x != null) ?? curNode;
                                    this.ChangeDownCatalog(
                                        (XmItemPlus)this.treeView1.Nodes[0].Nodes[0].Nodes[0].Tag);
                                    break;
                                }
                        }
                        treeView1.BeginUpdate();

                        // Setting treeView1's selection can raise AfterSelect, which runs
                        // LocateNode for the same wrapper.
                        this.treeView1.SelectedNode = this.treeView1.Nodes.Cast<TreeNode>().Select(x => findAction(x)).FirstOrDefault(x => x != null);
                        this.treeView1.SelectedNode.EnsureVisible();
                        this.treeView1.EndUpdate();

                        treeView2.BeginUpdate();
                        this.treeView2.SelectedNode = curNode;
                        this.treeView2.SelectedNode.EnsureVisible();
                        this.treeView2.EndUpdate();
                    }
                }
            }
        }

        void treeView2_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            // Painting is handed to 常规工具类.OnDrawNode with the node's bounds and the tree it
            // belongs to.
            常规工具类.OnDrawNode(e.Bounds, e, treeView2);
        }

        void treeView1_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            常规工具类.OnDrawNode(e.Bounds, e, treeView1);
        }

        /// <summary>
        /// Sets up the toolbar and fills both trees for kind lb, using the Document from
        /// 单项目分类管理工具.获取单项工程树. A null lb leaves the trees alone after the button reset. Each case
        /// adds a root for the kind, plus one or two levels below it, to treeView1 and places a
        /// clone of that root subtree in treeView2. _SzCatalog is raised for the duration, so the
        /// selection changes made here are not synced back.
        /// </summary>
        void SzCatalog(string lb)
        {
            this.btnNext.Enabled = true;
            this.btnPrev.Enabled = true;
            this.toolStripButton2.Enabled = true;
            this.toolStripButton3.Enabled = false;
            this.toolStripButton5.Enabled = true;
            if (lb == null) return;
            Document firstCatalog = new 单项目分类管理工具().获取单项工程树(lb);
            XmItem lastXmItem;
            this._SzCatalog = true;
            switch (lb)
            {
                // These three kinds get a two-level tree rooted at a DWGC item, show textBox1 over
                // the left tree, and disable toolbar buttons 2, 3 and 5.
                case "装饰装修工程":
                case "市政路灯工程":
                case "园林古建工程":
                    {
                        this.toolStripButton2.Enabled = false;
                        this.toolStripButton3.Enabled = false;
                        this.textBox1.Visible = true;
                        this.toolStripButton5.Enabled = false;
                        lastXmItem = new XmItem { CatalogLevel = "DWGC", Name = null, Guid = "1", GcCatalog = firstCatalog };

                        JDRule rule = new JDRule(lastXmItem.GcCatalog);
                        treeView1.Nodes.Add(new TreeNode { Tag = new XmItemPlus { XmItem = lastXmItem } });
                        treeView1.Nodes[0].Nodes.Add(new TreeNode { Tag = new XmItemPlus { XmItem = this.XmList.GetItem(lastXmItem.GcCatalog.FirstChild as GcCatalog) } });

                        treeView2.Nodes.Add((TreeNode)treeView1.Nodes[0].Clone());
                        treeView1.SelectedNode = treeView1.Nodes[0];
                        treeView2.SelectedNode = treeView2.Nodes[0];
                        treeView1.ExpandAll();
                        treeView2.ExpandAll();
                        break;
                    }
                // These two kinds add a Fxgc named 第一个分项工程 at the third level before the tree is
                // built. Its Bm comes from 常规工具类.UpdateBMByIndex, with a prefix chosen by whether
                // lb contains 变配电 and the catalog's Xmlx.Index.
                case "变配电工程":
                case "输电线路工程":
                    {
                        this.toolStripButton2.Enabled = false;
                        this.toolStripButton3.Enabled = false;
                        this.textBox1.Visible = false;
                        this.toolStripButton5.Enabled = true;
                        lastXmItem = new XmItem { CatalogLevel = "DXGC", Name = null, Guid = "1", GcCatalog = firstCatalog };
                        JDRule rule = new JDRule(lastXmItem.GcCatalog);

                        Fxgc fxgc = new Fxgc();
                        fxgc.Name = "第一个分项工程";
                        fxgc.Xmlx.Bm = lb.Contains("变配电") ? 常规工具类.UpdateBMByIndex("4-8-3", firstCatalog.Xmlx.Index) : 常规工具类.UpdateBMByIndex("4-8-4", firstCatalog.Xmlx.Index);
                        firstCatalog.FirstChild.FirstChild.Add(fxgc);

                        treeView1.Nodes.Add(
                            new TreeNode
                            {
                                Tag = new XmItemPlus { XmItem = lastXmItem, MBID ="0" },
                                Nodes = { new TreeNode { Tag = new XmItemPlus { XmItem = this.XmList.GetItem(lastXmItem.GcCatalog.FirstChild as GcCatalog), MBID = "0" } } }
                            });
                        treeView1.Nodes[0].Nodes[0].Nodes.Add(new TreeNode { Tag = new XmItemPlus { XmItem = this.XmList.GetItem(firstCatalog.FirstChild.FirstChild as GcCatalog) } });
                        treeView1.SelectedNode = treeView1.Nodes[0];

                        treeView2.Nodes.Add((TreeNode)treeView1.Nodes[0].Clone());

                        treeView2.SelectedNode = treeView2.Nodes[0];

                        treeView1.ExpandAll();
                        treeView2.ExpandAll();
                        break;
                    }
                // These three kinds are the only ones that leave toolStripButton2, the rule
                // setting button, enabled.
                case "火电工程":
                case "风电工程":
                case "光电工程":
                    {
                        this.toolStripButton2.Enabled = true;
                        this.toolStripButton3.Enabled = false;
                        this.toolStripButton5.Enabled = true;
                        lastXmItem = new XmItem { CatalogLevel = "DXGC", Name = null, Guid = "1", GcCatalog = firstCatalog };
                        JDRule rule = new JDRule(lastXmItem.GcCatalog);
                        treeView1.Nodes.Add(
                            new TreeNode
                            {
                                Tag = new XmItemPlus { XmItem = lastXmItem, MBID = "0" },
                                Nodes = { new TreeNode { Tag = new XmItemPlus { XmItem = this.XmList.GetItem(lastXmItem.GcCatalog.FirstChild as GcCatalog), MBID = "0" } } }
                            });
                        this.textBox1.Visible = false;

                        treeView1.SelectedNode = treeView1.Nodes[0];
                        treeView1.Nodes[0].Nodes[0].Nodes.Add(new TreeNode { Tag = new XmItemPlus { XmItem = this.XmList.GetItem(lastXmItem.GcCatalog.FirstChild.FirstChild as GcCatalog) } });

                        treeView2.Nodes.Add((TreeNode)treeView1.Nodes[0].Clone());

                        treeView2.SelectedNode = treeView2.Nodes[0];

                        treeView1.ExpandAll();
                        treeView2.ExpandAll();
                        break;
                    }
                default:
                    {
                        this.toolStripButton2.Enabled = false;
                        this.toolStripButton3.Enabled = false;
                        this.textBox1.Visible = false;
                        this.toolStripButton5.Enabled = true;
                        lastXmItem = new XmItem { CatalogLevel = "DXGC", Name = null, Guid = "1", GcCatalog = firstCatalog };
                        JDRule rule = new JDRule(lastXmItem.GcCatalog);

                        treeView1.Nodes.Add(
                            new TreeNode
                            {
                                Tag = new XmItemPlus { XmItem = lastXmItem, MBID = "0" },
                                Nodes = { new TreeNode { Tag = new XmItemPlus { XmItem = this.XmList.GetItem(lastXmItem.GcCatalog.FirstChild as GcCatalog), MBID = "0" } } }
                            });
                        treeView1.Nodes[0].Nodes[0].Nodes.Add(new TreeNode { Tag = new XmItemPlus { XmItem = this.XmList.GetItem(lastXmItem.GcCatalog.FirstChild.FirstChild as GcCatalog) } });
                        treeView1.SelectedNode = treeView1.Nodes[0];

                        treeView2.Nodes.Add((TreeNode)treeView1.Nodes[0].Clone());
                        treeView2.SelectedNode = treeView2.Nodes[0];

                        treeView1.ExpandAll();
                        treeView2.ExpandAll();
                        break;
                    }
            }

            // btnNext is enabled once treeView1 has a root, and that root becomes the selection.
            if (this.treeView1.Nodes.Count > 0)
            {
                this.treeView1.SelectedNode = this.treeView1.Nodes[0];
                this.btnNext.Enabled = true;
            }
            this._SzCatalog = false;
        }

        /// <summary>
        /// Both trees need a selection; the wrapper selected in treeView1 and the Workspace go to
        /// 单项目指标调整.
        /// </summary>
        void toolStripButton2_Click(object sender, EventArgs e)
        {
            if (this.treeView2.SelectedNode != null && this.treeView1.SelectedNode != null)
            {
                ContainerFactory.AppContainer.单项目指标调整((XmItemPlus)this.treeView1.SelectedNode.Tag, this.Workspace);
            }
        }

        /// <summary>
        /// Opens the shared settings window on the selected item's Bbgs.Tzgs with the 装饰公式调整
        /// caption.
        /// </summary>
        void toolStripButton4_Click(object sender, EventArgs e)
        {
            if (this.treeView2.SelectedNode != null && this.treeView1.SelectedNode != null)
            {
                ContainerFactory.AppContainer.表格设置调用宗合通用设置窗口(((XmItemPlus)this.treeView1.SelectedNode.Tag).XmItem.Bbgs.Tzgs, "装饰公式调整");
            }
        }

        /// <summary>
        /// Same as toolStripButton4 but on Bbgs.Tzgs_Jzgc with its own caption; the button starts
        /// disabled in every SzCatalog case.
        /// </summary>
        void toolStripButton3_Click(object sender, EventArgs e)
        {
            if (this.treeView2.SelectedNode != null && this.treeView1.SelectedNode != null)
            {
                ContainerFactory.AppContainer.表格设置调用宗合通用设置窗口(((XmItemPlus)this.treeView1.SelectedNode.Tag).XmItem.Bbgs.Tzgs_Jzgc, "装饰公式调整/建筑工程");
            }
        }

        /// <summary>
        /// The hidden btnNext reuses the row move of toolStripButton1.
        /// </summary>
        void btnNext_Click(object sender, EventArgs e)
        {
            this.toolStripButton1_Click(null, null);
        }

        void toolStripButton5_Click(object sender, EventArgs e)
        {
            if (this.treeView2.SelectedNode != null && this.treeView1.SelectedNode != null)
            {
                // Both trees need a selection, yet the call passes nothing from them.
                ContainerFactory.AppContainer.修改单位工程序列();
            }
        }

        /// <summary>
        /// Designer layout: panel1 on the left holds treeView1 and textBox1, panel3 holds
        /// toolStrip2 and a group with treeView2 over tlXmlist, and panel2 at the bottom holds the
        /// buttons. The placeholder nodes put into both trees here have null Tags and stay until a
        /// rebuild clears them.
        /// </summary>
        void InitializeComponent()
        {
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("单项工程");
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("单位工程");
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("分项工程");
            System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("单项工程", new System.Windows.Forms.TreeNode[] {
            treeNode2,
            treeNode3});
            System.Windows.Forms.TreeNode treeNode5 = new System.Windows.Forms.TreeNode("计算书(需调整)", new System.Windows.Forms.TreeNode[] {
            treeNode4});
            System.Windows.Forms.TreeNode treeNode6 = new System.Windows.Forms.TreeNode("启录单位工程");
            System.Windows.Forms.TreeNode treeNode7 = new System.Windows.Forms.TreeNode("分项工程");
            System.Windows.Forms.TreeNode treeNode8 = new System.Windows.Forms.TreeNode("单项工程", new System.Windows.Forms.TreeNode[] {
            treeNode6,
            treeNode7});
            System.Windows.Forms.TreeNode treeNode9 = new System.Windows.Forms.TreeNode("计算书", new System.Windows.Forms.TreeNode[] {
            treeNode8});
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(生成目录向导窗体));
            this.panel1 = new System.Windows.Forms.Panel();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnPrev = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.panel3 = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.treeView2 = new System.Windows.Forms.TreeView();
            this.panel4 = new System.Windows.Forms.Panel();
            this.tlXmlist = new RaldaZa.UIControl.cxTreeList();
            this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.cmbKind = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn3 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.button2 = new System.Windows.Forms.Button();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton4 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripButton5 = new System.Windows.Forms.ToolStripButton();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbKind)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tlXmlist)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.textBox1);
            this.panel1.Controls.Add(this.treeView1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(251, 629);
            this.panel1.TabIndex = 0;
            // 
            // textBox1
            // 
            this.textBox1.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.textBox1.Location = new System.Drawing.Point(12, 60);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(222, 33);
            this.textBox1.TabIndex = 2;
            this.textBox1.Text = "计算书（需要调整）";
            this.textBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBox1.Visible = false;
            // 
            // treeView1
            // 
            this.treeView1.Dock = System.Windows.Forms.DockStyle.Left;
            this.treeView1.Name = "treeView1";
            treeNode1.Name = "节点0";
            treeNode1.Text = "单项工程";
            treeNode2.Name = "节点1";
            treeNode2.Text = "单位工程";
            treeNode3.Name = "节点2";
            treeNode3.Text = "分项工程";
            treeNode4.Name = "节点5";
            treeNode4.Text = "单项工程";
            treeNode5.Name = "节点0";
            treeNode5.Text = "计算书(需调整)";
            this.treeView1.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode5});
            this.treeView1.ShowPlusMinus = false;
            this.treeView1.ShowRootLines = false;
            this.treeView1.Size = new System.Drawing.Size(240, 629);
            this.treeView1.TabIndex = 0;
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            this.treeView1.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.treeView1_DrawNode);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnPrev);
            this.panel2.Controls.Add(this.btnCancel);
            this.panel2.Controls.Add(this.btnOK);
            this.panel2.Controls.Add(this.btnNext);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 629);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1138, 45);
            this.panel2.TabIndex = 1;
            // 
            // btnPrev
            // 
            this.btnPrev.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrev.Location = new System.Drawing.Point(725, 12);
            this.btnPrev.Name = "btnPrev";
            this.btnPrev.Size = new System.Drawing.Size(75, 23);
            this.btnPrev.TabIndex = 3;
            this.btnPrev.Text = "上移工程";
            this.btnPrev.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(968, 12);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消";
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(807, 12);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(155, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "确定";
            // 
            // btnNext
            // 
            this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNext.Location = new System.Drawing.Point(806, 12);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(155, 23);
            this.btnNext.TabIndex = 0;
            this.btnNext.Text = "移动下一个节点";
            this.btnNext.Visible = false;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.groupBox1);
            this.panel3.Controls.Add(this.toolStrip2);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel3.Location = new System.Drawing.Point(251, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(887, 629);
            this.panel3.TabIndex = 2;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.treeView2);
            this.groupBox1.Controls.Add(this.panel4);
            this.groupBox1.Location = new System.Drawing.Point(3, 28);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(0);
            this.groupBox1.Size = new System.Drawing.Size(882, 601);
            this.groupBox1.TabIndex = 10;
            this.groupBox1.TabStop = false;
            // 
            // treeView2
            // 
            this.treeView2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            treeNode6.Name = "节点7";
            treeNode6.Text = "启录单位工程";
            treeNode7.Name = "节点2";
            treeNode7.Text = "分项工程";
            treeNode8.Name = "节点3";
            treeNode8.Text = "启录单项工程";
            treeNode9.Name = "节点0";
            treeNode9.Text = "计算书";
            this.treeView2.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode9});
            this.treeView2.Name = "treeView2";
            this.treeView2.Scrollable = false;
            this.treeView2.ShowPlusMinus = false;
            this.treeView2.ShowRootLines = false;
            this.treeView2.Size = new System.Drawing.Size(882, 543);
            this.treeView2.TabIndex = 0;
            this.treeView2.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.treeView2_DrawNode);
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.tlXmlist);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel4.Location = new System.Drawing.Point(0, 547);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(882, 52);
            this.panel4.TabIndex = 1;
            // 
            // tlXmlist
            // 
            this.tlXmlist.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tlXmlist.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn2,
            this.treeListColumn1,
            this.treeListColumn3});
            this.tlXmlist.Location = new System.Drawing.Point(-3, -165);
            this.tlXmlist.Name = "tlXmlist";
            this.tlXmlist.OptionsView.ShowButtons = false;
            this.tlXmlist.OptionsView.ShowColumns = false;
            this.tlXmlist.OptionsView.ShowFilterPanelMode = DevExpress.XtraTreeList.ShowFilterPanelMode.Never;
            this.tlXmlist.OptionsView.ShowFocusedFrame = false;
            this.tlXmlist.OptionsView.ShowIndentAsRowStyle = true;
            this.tlXmlist.OptionsView.ShowIndicator = false;
            this.tlXmlist.OptionsView.ShowVertLines = false;
            this.tlXmlist.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.cmbKind});
            this.tlXmlist.Size = new System.Drawing.Size(825, 200);
            this.tlXmlist.TabIndex = 4;
            this.tlXmlist.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.tlXmlist_FocusedNodeChanged);
            // 
            // treeListColumn2
            // 
            this.treeListColumn2.Caption = "treeListColumn2";
            this.treeListColumn2.FieldName = "MBMC";
            this.treeListColumn2.Name = "treeListColumn2";
            this.treeListColumn2.Visible = true;
            this.treeListColumn2.VisibleIndex = 1;
            this.treeListColumn2.Width = 95;
            // 
            // cmbKind
            // 
            this.cmbKind.AutoHeight = false;
            this.cmbKind.DropDownRows = 15;
            this.cmbKind.Name = "cmbKind";
            this.cmbKind.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.SingleClick;
            this.cmbKind.SelectedIndexChanged += new System.EventHandler(this.cmbKind_SelectedIndexChanged);
            // 
            // treeListColumn1
            // 
            this.treeListColumn1.Caption = "treeListColumn1";
            this.treeListColumn1.FieldName = "LB";
            this.treeListColumn1.Name = "treeListColumn1";
            this.treeListColumn1.Visible = true;
            this.treeListColumn1.VisibleIndex = 0;
            this.treeListColumn1.Width = 50;
            // 
            // treeListColumn3
            // 
            this.treeListColumn3.Caption = "treeListColumn3";
            this.treeListColumn3.ColumnEdit = this.cmbKind;
            this.treeListColumn3.Name = "treeListColumn3";
            this.treeListColumn3.Visible = true;
            this.treeListColumn3.VisibleIndex = 2;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.toolStrip1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(86)))), ((int)(((byte)(199)))), ((int)(((byte)(248)))));
            this.toolStrip1.ForeColor = System.Drawing.Color.White;
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton1});
            this.toolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(24, 100);
            this.toolStrip1.TabIndex = 4;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Margin = new System.Windows.Forms.Padding(2, 3, 4, 3);
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.toolStripButton1.Size = new System.Drawing.Size(22, 100);
            this.toolStripButton1.Text = "toolStripButton1";
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(835, 115);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(35, 23);
            this.button2.TabIndex = 5;
            this.button2.Text = "新增";
            this.button2.Visible = false;
            // 
            // toolStrip2
            // 
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton2,
            this.toolStripButton4,
            this.toolStripButton3,
            this.toolStripLabel1,
            this.toolStripButton5});
            this.toolStrip2.Location = new System.Drawing.Point(0, 0);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new System.Drawing.Size(887, 25);
            this.toolStrip2.TabIndex = 8;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButton2.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton2.Image")));
            this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new System.Drawing.Size(87, 22);
            this.toolStripButton2.Text = "公式取用规则";
            this.toolStripButton2.Click += new System.EventHandler(this.toolStripButton2_Click);
            // 
            // toolStripButton4
            // 
            this.toolStripButton4.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButton4.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton4.Image")));
            this.toolStripButton4.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton4.Name = "toolStripButton4";
            this.toolStripButton4.Size = new System.Drawing.Size(103, 22);
            this.toolStripButton4.Text = "装饰工程单价";
            this.toolStripButton4.Click += new System.EventHandler(this.toolStripButton4_Click);
            // 
            // toolStripButton3
            // 
            this.toolStripButton3.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButton3.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton3.Image")));
            this.toolStripButton3.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Size = new System.Drawing.Size(103, 22);
            this.toolStripButton3.Text = "建筑工程单价";
            this.toolStripButton3.Click += new System.EventHandler(this.toolStripButton3_Click);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(62, 22);
            this.toolStripLabel1.Text = "Ctrl+左键";
            // 
            // toolStripButton5
            // 
            this.toolStripButton5.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton5.Image")));
            this.toolStripButton5.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton5.Name = "toolStripButton5";
            this.toolStripButton5.Size = new System.Drawing.Size(119, 22);
            this.toolStripButton5.Text = "修改单位工程序列";
            this.toolStripButton5.Click += new System.EventHandler(this.toolStripButton5_Click);
            // 
            // 生成目录向导窗体
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1138, 674);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.toolStrip1);
            this.Name = "生成目录向导窗体";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "造价工程目录生成向导";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.生成目录向导窗体_FormClosing);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cmbKind)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tlXmlist)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}

/*
 * Shows the workspace document's catalog tree in a check-box tree view and, on confirmation,
 * rewrites the properties of the catalogs the user ticked. Each TreeNode carries a NodeData tag
 * that pairs its GcCatalog with a SelectCatalog flag. The check handlers keep that flag in step
 * with the check boxes and carry ticks down to children and up to parents. The OK button walks the
 * tree through RebuildCatalog, which acts by catalog type, commits each change through the
 * workspace and then recurses. A combo box and a context menu drive expand and collapse helpers:
 * some of these move the tree view's nodes, and others only set each catalog's JSZT flag and reset
 * workspace changes.
 */
using System;
using System.Collections.Generic;

using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013.Model;

using DevExpress.XtraGrid;
using DevExpress.Data;
using DevExpress.XtraTreeList;
using System.Data.SqlClient;
using System.Runtime.InteropServices;

namespace RaldaZa.QD2013.WorkSpace.工程目录
{
    public class BatchDeleteCatalog : Form
    {
        /// <summary>
        /// Workspace whose Document supplies the tree and through which every property change is
        /// committed or reset; the constructor sets it before the tree is built.
        /// </summary>
        public IDocumentWorkspace documentWorkspace { get; set; }

        /// <summary>
        /// Container that owns the context menu and the image list; Dispose disposes it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Check-box tree. Each node's Tag is a NodeData, and every handler casts Tag without a
        /// type check, so any node added to it must carry one.
        /// </summary>
        private TreeView tvCatalog;
        private Button btnDel;
        private Button btnCancel;
        /// <summary>
        /// Image list for the tree; the node image indexes 0 to 7 used in this class refer into it.
        /// </summary>
        public ImageList imgList1;
        private Button btnCheckAllEmpty;
        private Label label1;
        private ContextMenuStrip msrGcCatalog;
        private ToolStripMenuItem 收缩总工程ToolStripMenuItem;
        private ToolStripMenuItem 收缩单项工程ToolStripMenuItem;
        private ToolStripMenuItem 收缩单位工程ToolStripMenuItem;
        private ToolStripMenuItem 收缩分项工程ToolStripMenuItem;
        private Label 收缩;
        /// <summary>
        /// Expand and collapse choices. Its handler switches on the item text, so the strings in
        /// InitializeComponent and in that switch must stay identical.
        /// </summary>
        private ComboBox comboBox1;
        
        /// <summary>
        /// InitializeComponent must run first because CreateCatalog adds nodes to tvCatalog. The
        /// workspace must be stored before CreateCatalog reads its Document.
        /// </summary>
        public BatchDeleteCatalog(IDocumentWorkspace _documentWorkspace)
        {
            InitializeComponent();
            this.documentWorkspace = _documentWorkspace;
            CreateCatalog();
        }
        
        /// <summary>
        /// P/Invoke of the Win32 SendMessage in user32, used by ResetTreeViewPosition to send raw
        /// messages to the tree view's window handle.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage")]

        private static extern IntPtr SendMessage(IntPtr hWnd, Int32 msg, IntPtr wParam, IntPtr lParam);
        

        /// <summary>
        /// Passed as the wParam of the first message in ResetTreeViewPosition; nothing in this
        /// class assigns it, so it holds IntPtr's default.
        /// </summary>
        private static readonly IntPtr SbLeft;

        
        /// <summary>
        /// Scrolls the root node into view, sends two messages to the tree view's handle and gives
        /// the tree focus. It needs at least one root node, since Nodes[0] throws on an empty tree.
        /// </summary>
        private void ResetTreeViewPosition()
        {
            tvCatalog.Nodes[0].EnsureVisible();
            int left = (int)SendMessage(this.tvCatalog.Handle, 4413, (IntPtr)SbLeft, new IntPtr(1));
            
            int top = (int)SendMessage(this.tvCatalog.Handle, 4413, (IntPtr)0, new IntPtr(2));
            this.tvCatalog.Focus();
        }


        /// <summary>
        /// Rebuilds the tree from scratch. It clears any old nodes, makes a root node for the
        /// document, fills its subtree through ChildCatalogs and only then adds the root to the
        /// view.
        /// </summary>
        private void CreateCatalog()
        {
            if (tvCatalog.Nodes.Count != 0)
                tvCatalog.Nodes.Clear();

            // The node text joins code and name with a space, so a document with BM "01" and MC
            // "Main" shows as "01 Main". It uses image index 1 and selected image 0.
            TreeNode node = new TreeNode(documentWorkspace.Document.BM + " " + documentWorkspace.Document.MC, 1, 0);
            // SelectCatalog starts false for every node, so nothing is changed unless the user or
            // the empty-catalog button ticks it.
            node.Tag = new NodeData { Catalog = documentWorkspace.Document, SelectCatalog = false };

            this.ChildCatalogs(node, documentWorkspace.Document);
            tvCatalog.Nodes.Add(node);
        }

        /// <summary>
        /// Depth-first. Sibling order follows catalog.Catalogs, and a catalog with no children
        /// ends the recursion.
        /// </summary>
        private void ChildCatalogs(TreeNode node, GcCatalog catalog)
        {
            if (catalog.Catalogs.Count != 0)
            {
                foreach (GcCatalog c in catalog.Catalogs)
                {
                    // Children read the name from Mc and take the same image pair as the root.
                    TreeNode subNode = new TreeNode(c.BM + " " + c.Mc,1,0);
                    
                    subNode.Tag = new NodeData { Catalog = c, SelectCatalog = false };
                    node.Nodes.Add(subNode);

                    // The child node is attached before recursing, so its own children are built
                    // under it in place.
                    ChildCatalogs(subNode, c);


                }


            }

        }

        /// <summary>
        /// Sets each node's icons by catalog type, then repeats for the whole subtree. 总工程 gets
        /// 1/0, 单项工程 and 单位工程 get 4/3, and 分部工程 and 分项工程 get 7/6 (normal/selected). Any other type
        /// throws ArgumentOutOfRangeException, which leaves the nodes after it unchanged.
        /// </summary>
        private void RefushNodeImg(TreeNode node)
        {


            switch (((NodeData)node.Tag).Catalog.LX)
            {
                case CatalogType.总工程:
                    node.ImageIndex = 1;
                    node.SelectedImageIndex = 0;
                    break;
                case CatalogType.单项工程:
                case CatalogType.单位工程:
                    node.ImageIndex = 4;
                    node.SelectedImageIndex = 3;
                    break;
                case CatalogType.分部工程:
                case CatalogType.分项工程:
                    node.ImageIndex = 7;
                    node.SelectedImageIndex = 6;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            foreach (TreeNode n in node.Nodes)
            {

                RefushNodeImg(n);
            }
        }

        /// <summary>
        /// Applies the changes to every ticked node, depth-first. If it is called off the UI
        /// thread, it re-invokes itself on the form's thread and returns, because it touches the
        /// nodes and the workspace views.
        /// </summary>
        private void RebuildCatalog(TreeNodeCollection nodes)
        {
            if (this.InvokeRequired)
            {


                Action<TreeNodeCollection> DelCatalogTo = delegate(TreeNodeCollection treeNodes)
                 {
                     RebuildCatalog(treeNodes);
                 };
                this.Invoke(DelCatalogTo, new object[] { nodes });
                return;
            }

            foreach (TreeNode n in nodes)
            {

                // Cases chain by goto. A ticked 单项工程 or 单位工程 runs its own block, then the 总工程
                // block, then the default recursion. 分部工程 and 分项工程 go straight to default, so they
                // are descended into but never changed.
                GcCatalog catalog = ((NodeData)n.Tag).Catalog;
                switch (catalog.LX)
                {
                    case CatalogType.单项工程:
                        {
                            // ShowRenewDxmx is asked first. A false answer breaks out of the
                            // switch, which also skips the goto chain, so that node's children are
                            // not visited.
                            if (((NodeData)n.Tag).SelectCatalog == true)
                            {
                                if (!documentWorkspace.CatalogPropsView.ShowRenewDxmx(catalog)) break;
                                // The three settings props are created in the workspace if they
                                // are missing, so the query below finds each of them and the
                                // catalog receives a Clone() of each.
                                if (!documentWorkspace.IsGcSetsPropsExist("单项类型"))
                                    documentWorkspace.AddGcSetsProp(new GcSetsProp("单项类型"));
                                if (!documentWorkspace.IsGcSetsPropsExist("单位类型"))
                                    documentWorkspace.AddGcSetsProp(new GcSetsProp("单位类型"));
                                if (!documentWorkspace.IsGcSetsPropsExist("分项类型"))
                                    documentWorkspace.AddGcSetsProp(new GcSetsProp("分项类型"));
                                var propnames = from p in documentWorkspace.UserGcSettings.GcSets.Props
                                                where p.Name == "单项类型" || p.Name == "单位类型" || p.Name == "分项类型"
                                                select p;
                                foreach (GcProp p in propnames)
                                {
                                    catalog.AddProp(p.Clone());
                                }
                                documentWorkspace.GetCatalogView(catalog).RefreshRow();
                                // Each catalog's change is committed under its own name, and
                                // UserResetChanges is called before the next node is handled.
                                documentWorkspace.UserCommitChanges("清空单项信息");
                                documentWorkspace.UserResetChanges();
                            }
                             

                            // Falls on to the 总工程 block. That block checks SelectCatalog again
                            // and, if the node is ticked, asks ShowRenewDxmx a second time for the
                            // same catalog.
                            goto case CatalogType.总工程;
                        }
                    case CatalogType.单位工程:
                        {
                            // Same steps as the 单项工程 block, committed under a different change
                            // name.
                            if (((NodeData)n.Tag).SelectCatalog == true)
                            {
                                if (!documentWorkspace.CatalogPropsView.ShowRenewDxmx(catalog)) break;
                                if (!documentWorkspace.IsGcSetsPropsExist("单项类型"))
                                    documentWorkspace.AddGcSetsProp(new GcSetsProp("单项类型"));
                                if (!documentWorkspace.IsGcSetsPropsExist("单位类型"))
                                    documentWorkspace.AddGcSetsProp(new GcSetsProp("单位类型"));
                                if (!documentWorkspace.IsGcSetsPropsExist("分项类型"))
                                    documentWorkspace.AddGcSetsProp(new GcSetsProp("分项类型"));
                                var propnames = from p in documentWorkspace.UserGcSettings.GcSets.Props
                                                where p.Name == "单项类型" || p.Name == "单位类型" || p.Name == "分项类型"
                                                select p;
                                foreach (var p in propnames)
                                {
                                    catalog.AddProp(p.Clone());
                                }
                                documentWorkspace.GetCatalogView(catalog).RefreshRow();
                                documentWorkspace.UserCommitChanges("清空单位信息");
                                documentWorkspace.UserResetChanges();
                            }
                            goto case CatalogType.总工程;
                        }
                    case CatalogType.总工程:
                        {
                            if (((NodeData)n.Tag).SelectCatalog == true)
                            {
                                // Deletes every prop named 概况 or starting with 工程特征-. For example,
                                // props 工程特征-面积, 概况 and 单项类型 leave only 单项类型.
                                if (!documentWorkspace.CatalogPropsView.ShowRenewDxmx(catalog)) break;
                                var propnames = from p in catalog.Props
                                                where p.Name.StartsWith("工程特征-") || p.Name=="概况"
                                                select p.Name;
                                foreach (string p in propnames)
                                {
                                    catalog.DeleteProp(p);
                                }
                                documentWorkspace.GetCatalogView(catalog).RefreshRow();
                                documentWorkspace.UserCommitChanges("清空总工程信息,清空工程特征");
                                documentWorkspace.UserResetChanges();
                            }
                           
                            // After any change, or for an unticked node, control reaches the
                            // default case and the node's children are processed.
                            goto default;
                        }
                    default:
                        {
                            // The recursion does not depend on the parent's tick, so a ticked
                            // child under an unticked parent is still processed.
                            this.RebuildCatalog(n.Nodes);
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Runs the changes over the whole tree before setting OK, so the caller sees OK only after
        /// every ticked catalog was processed. An exception from RebuildCatalog leaves the form
        /// open.
        /// </summary>
        private void btnDel_Click(object sender, EventArgs e)
        {
           


            RebuildCatalog(tvCatalog.Nodes);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Closes with Cancel. Ticks lived only in the NodeData tags, so no catalog has been
        /// changed.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Keeps NodeData.SelectCatalog equal to the check box, then passes the tick on. A click or
        /// key press (Action not Unknown) ticks or unticks the whole subtree. Changes made in code
        /// arrive with Unknown and do not cascade again, which stops CheckAllChildNodes from
        /// re-walking subtrees for every child it sets. The parent chain is updated in both cases.
        /// </summary>
        private void tvCatalog_AfterCheck(object sender, TreeViewEventArgs e)
        {


            if (e.Node.Checked == true)
            {
                ((NodeData)e.Node.Tag).SelectCatalog = true;
            }
            else
            {
                ((NodeData)e.Node.Tag).SelectCatalog = false;
            }

            if (e.Action != TreeViewAction.Unknown)
                CheckAllChildNodes(e.Node, e.Node.Checked);
            CheckParentNode(e.Node);

            
        }

        /// <summary>
        /// Sets the flag and the check box on every descendant, depth-first. Each tn.Checked
        /// assignment raises AfterCheck again with action Unknown, which then runs CheckParentNode
        /// for that child.
        /// </summary>
        private void CheckAllChildNodes(TreeNode pn, bool IsChecked)
        {

            if (pn.GetNodeCount(true) > 0)
            {
                foreach (TreeNode tn in pn.Nodes)
                {
                    if (IsChecked == true)
                    {
                        ((NodeData)tn.Tag).SelectCatalog = true;
                    }
                    else
                    {
                        ((NodeData)tn.Tag).SelectCatalog = false;
                    }
                    tn.Checked = IsChecked;
                    CheckAllChildNodes(tn, IsChecked);
                }
            }
        }

        /// <summary>
        /// Walks up to the root, updating each parent. When curNode is ticked, the parent becomes
        /// ticked, since curNode itself is among the checked siblings. When curNode is unticked,
        /// the parent's SelectCatalog becomes true only if some sibling is still ticked, and the
        /// parent's check box is left as it was.
        /// </summary>
        private void CheckParentNode(TreeNode curNode)
        {
            if (null != curNode.Parent)
            {
                if (curNode.Checked)
                {
                    if (curNode.Parent.GetNodeCount(false) > 0)
                    {
                        bool checkedstate = false;
                        foreach (TreeNode tn in curNode.Parent.Nodes)
                        {
                            if (tn.Checked)
                            {
                                checkedstate = true;
                                break;
                            }
                        }
                        // Setting the parent's Checked raises AfterCheck for the parent, which
                        // also climbs the chain before this method's own recursion does.
                        curNode.Parent.Checked = checkedstate;
                    }
                    ((NodeData)curNode.Parent.Tag).SelectCatalog = curNode.Parent.Checked;
                }
                else
                {
                    bool hasChecked = false;
                    foreach (TreeNode tn in curNode.Parent.Nodes)
                    {
                        if (tn.Checked)
                        {
                            hasChecked = true;
                            break;
                        }
                    }

                    ((NodeData)curNode.Parent.Tag).SelectCatalog = hasChecked;
                }

                CheckParentNode(curNode.Parent);
            }

        }


        /// <summary>
        /// Ticks every catalog that CheckAllEmptyCatalog finds empty and keeps ticks already
        /// present; it changes no catalog by itself.
        /// </summary>
        private void btnCheckAllEmpty_Click(object sender, EventArgs e)
        {
            CheckAllEmptyCatalog(tvCatalog.Nodes);
        }

        /// <summary>
        /// Descends into every node's children even after ticking it, so nested empty catalogs are
        /// visited again although CheckAllChildNodes already ticked them.
        /// </summary>
        private void CheckAllEmptyCatalog(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                // A catalog counts as empty when GcBbfl holds no values. Ticking it also ticks its
                // whole subtree. Its parent is ticked too; the
                // root has no parent and is skipped by the null check.
                if (((NodeData)node.Tag).Catalog.GcBbfl.Values.Count == 0)
                {

                    // Set in code, this raises AfterCheck with action Unknown, which does not
                    // cascade; that is why CheckAllChildNodes is called explicitly next.
                    node.Checked = true;
                    CheckAllChildNodes(node, true);
                    if (node.Parent != null)
                    {
                        if (node.Parent.Checked == false)
                        {
                            node.Parent.Checked = true;
                            ((NodeData)node.Parent.Tag).SelectCatalog = true;
                        }
                    }
                    ((NodeData)node.Tag).SelectCatalog = true;

                }
                this.CheckAllEmptyCatalog(node.Nodes);
            }
        }

        /// <summary>
        /// Per-node state held in TreeNode.Tag: the catalog shown, and the flag that RebuildCatalog
        /// reads to decide whether to change it.
        /// </summary>
        class NodeData
        {
            

            public GcCatalog Catalog { get; set; }
            public bool SelectCatalog { get; set; }
            

            
        }
               
        /// <summary>
        /// Sets the collapsed JSZT flag on catalogs from the top down to the first 单位工程 through
        /// RebuildDwCatalogCollapse.
        /// </summary>
        private void miCollapseDXGC_Click(object sender, EventArgs e)
        {

            RebuildDwCatalogCollapse(tvCatalog.Nodes);
            
        }

        /// <summary>
        /// Sets the collapsed JSZT flag on catalogs down to the first 分项工程 through
        /// RebuildFxCatalogCollapse.
        /// </summary>
        private void miCollapseDWGC_Click(object sender, EventArgs e)
        {

            RebuildFxCatalogCollapse(tvCatalog.Nodes);
        }

        private void miExpandDXGC_Click(object sender, EventArgs e)
        {
            RebuildDxCatalogExpand(tvCatalog.Nodes);

        }

        private void miExpandDWGC_Click(object sender, EventArgs e)
        {
            RebuildDwCatalogExpand(tvCatalog.Nodes);
        }
        /// <summary>
        /// Marks catalogs as expanded (JSZT 展开计算树) top-down until a 单项工程 is met. RefushNodeExpand
        /// already walks each subtree and this loop walks the same subtrees again, so a catalog may
        /// be set more than once.
        /// </summary>
        private void RebuildDxCatalogExpand(TreeNodeCollection nodes)
        {
            foreach (TreeNode n in nodes)
            {
                RefushNodeExpand(n, "单项工程");
                GcCatalog catalog = ((NodeData)n.Tag).Catalog;

                if (catalog.LX == CatalogType.单项工程)
                {
                    
                        // return, not continue: once a 单项工程 is found, later siblings at this level
                        // are not visited.
                        return;
                }
                else
                {
                    RebuildDxCatalogExpand(n.Nodes);
                }

            }
        }
        /// <summary>
        /// Same walk as RebuildDxCatalogExpand with 单位工程 as the stop type. 单项工程, 分项工程 and every
        /// other type reach default and recurse, while 单位工程 returns and ends the loop for its
        /// siblings too.
        /// </summary>
        private void RebuildDwCatalogExpand(TreeNodeCollection nodes)
        {
            foreach (TreeNode n in nodes)
            {
                RefushNodeExpand(n,"单位工程");
                GcCatalog catalog = ((NodeData)n.Tag).Catalog;

                switch (catalog.LX)
                {
                    case CatalogType.单项工程:
                        {
                            goto default;
                        }
                    case CatalogType.单位工程:
                        {
                            return;
                        }
                    case CatalogType.分项工程:
                        {
                            goto default;
                        }
                    default:
                        {
                            RebuildDwCatalogExpand(n.Nodes);
                            break;
                        }
                }

            }
        }

        /// <summary>
        /// Sets JSZT to 展开计算树 on this node and its descendants, stopping at any node whose type
        /// name equals lx. The match uses the enum's ToString, so lx must be spelled exactly like a
        /// CatalogType member. For example, lx "单位工程" marks a 总工程 and its 单项工程 children, then marks
        /// each 单位工程 and stops there. UserResetChanges runs once per match.
        /// </summary>
        private void RefushNodeExpand(TreeNode node,string lx)
        {
            GcCatalog catalog = ((NodeData)node.Tag).Catalog;
            catalog.JSZT = JSZT.展开计算树;
            if (((NodeData)node.Tag).Catalog.LX.ToString() == lx)
            {
                documentWorkspace.UserResetChanges();
                return;
            }
            else
            {

                foreach (TreeNode n in node.Nodes)
                {
                    RefushNodeExpand(n,lx);
                }
            }

        }

        /// <summary>
        /// Collapse counterpart of RebuildDxCatalogExpand. It sets 收缩计算树 through RefushNodeCollapse
        /// and returns at the first 单项工程 in a sibling list.
        /// </summary>
        private void RebuildDxCatalogCollapse(TreeNodeCollection nodes)
        {
            foreach (TreeNode n in nodes)
            {
                RefushNodeCollapse(n,"单项工程");
                GcCatalog catalog = ((NodeData)n.Tag).Catalog;
                switch (catalog.LX)
                {

                    case CatalogType.单项工程:
                        {
                            return;
                        }
                    default:
                        {
                            
                                RebuildDxCatalogCollapse(n.Nodes);
                            
                            
                            break;
                        }
                }

            }
        }
        /// <summary>
        /// Same walk with 单位工程 as the stop type.
        /// </summary>
        private void RebuildDwCatalogCollapse(TreeNodeCollection nodes)
        {
            foreach (TreeNode n in nodes)
            {
                RefushNodeCollapse(n, "单位工程");
                GcCatalog catalog = ((NodeData)n.Tag).Catalog;
                switch (catalog.LX)
                {

                    case CatalogType.单位工程:
                        {
                            return;
                        }
                    default:
                        {

                            RebuildDwCatalogCollapse(n.Nodes);


                            break;
                        }
                }

            }
        }
        /// <summary>
        /// Same walk with 分项工程 as the stop type.
        /// </summary>
        private void RebuildFxCatalogCollapse(TreeNodeCollection nodes)
        {
            foreach (TreeNode n in nodes)
            {
                RefushNodeCollapse(n, "分项工程");
                GcCatalog catalog = ((NodeData)n.Tag).Catalog;
                switch (catalog.LX)
                {
                    case CatalogType.分项工程:
                        {
                            return;
                        }
                    default:
                        {

                            RebuildFxCatalogCollapse(n.Nodes);


                            break;
                        }
                }

            }
        }

        /// <summary>
        /// Same walk as RefushNodeExpand but sets JSZT to 收缩计算树; the tree view's own nodes are not
        /// collapsed here.
        /// </summary>
        private void RefushNodeCollapse(TreeNode node,string lx)
        {
            GcCatalog catalog = ((NodeData)node.Tag).Catalog;
            catalog.JSZT = JSZT.收缩计算树;
            if (((NodeData)node.Tag).Catalog.LX.ToString() == lx)
            {
                documentWorkspace.UserResetChanges();
                return;
            }
            else
            {

                foreach (TreeNode n in node.Nodes)
                {
                    RefushNodeCollapse(n, lx);
                }
            }

        }
        
        

        /// <summary>
        /// Runs CollapseNode from the root. Only catalog JSZT flags change; the tree view's
        /// expanded state is not touched.
        /// </summary>
        private void 收缩总工程ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var node = tvCatalog.Nodes[0];
            CollapseNode(node);
            GcCatalog catalog = ((NodeData)node.Tag).Catalog;

        }

        /// <summary>
        /// Applies RebuildDxCatalogCollapse to this node's children and then repeats for each
        /// child, so every level below the node is processed, not only the top one.
        /// </summary>
        private void CollapseNode(TreeNode node)
        {
            RebuildDxCatalogCollapse(node.Nodes);
            foreach (TreeNode n in node.Nodes)
            {
                CollapseNode(n);
            }
        
        }

        /// <summary>
        /// Works on the selected node only and does nothing without a selection. RefushNodeTo sets
        /// expansion by type, then ExpandToLvl runs on the same subtree.
        /// </summary>
        private void 收缩分项工程ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var node = tvCatalog.SelectedNode;
            if (node == null)
                return;
            bool flag = false;
            RefushNodeTo(node, out flag);
            ExpandToLvl(node);


        }
        /// <summary>
        /// Expands the node and, recursively, every descendant.
        /// </summary>
        private void ExpandToLvl(TreeNode node)
        {
            node.Expand();
            foreach (TreeNode n in node.Nodes)
            {
                ExpandToLvl(n);
            }
        }
        /// <summary>
        /// Expands this node unless it is a 分项工程. For each child it then recurses and collapses the
        /// child when its type is none of 分项工程, 单项工程 or 单位工程, for instance a 分部工程. A leaf returns
        /// at once, and flag carries out the value from the last child processed.
        /// </summary>
        private void RefushNodeTo(TreeNode node, out bool flag)
        {
            bool lvlchange = false;
            if (node.Nodes.Count == 0)
            {
                flag = lvlchange;
                return;
            }

            if (((NodeData)node.Tag).Catalog.LX != CatalogType.分项工程 )
            {
                node.Expand();
            }

            foreach (TreeNode n in node.Nodes)
            {
                RefushNodeTo(n, out lvlchange);

                
                if (lvlchange == true)
                {
                    
                    if (((NodeData)n.Tag).Catalog.LX != CatalogType.分项工程 && ((NodeData)n.Tag).Catalog.LX != CatalogType.单项工程 && ((NodeData)n.Tag).Catalog.LX != CatalogType.单位工程)
                    {
                        n.Collapse();
                    }
                    else
                    {
                       n.Expand();
                    }

                    continue;
                }
                else
                {
                    
                    if (((NodeData)n.Tag).Catalog.LX != CatalogType.分项工程 && ((NodeData)n.Tag).Catalog.LX != CatalogType.单项工程 && ((NodeData)n.Tag).Catalog.LX != CatalogType.单位工程)
                    {
                        n.Collapse();
                    }
                    continue;
                }
                
            }
            flag = lvlchange;


        }

        private void 收缩全部ToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Undoes through the workspace's Barolo object.
        /// </summary>
        void OnUndo(object s1, EventArgs e1)
        {
            documentWorkspace.Barolo.Undo();
        }
        /// <summary>
        /// Returns the memento that the catalog tree view's CatalogBackup produces for the
        /// workspace's active catalog.
        /// </summary>
        IHistoryMemento BackupActiveCatalog(IDocumentWorkspace w)
        {
            return w.CatalogTreeView.CatalogBackup(w.ActiveCatalog,true);
        }

        /// <summary>
        /// Applies the chosen action to the selected node. Load sets index 0, which also raises
        /// this event; with no node selected at that point, it returns without effect. Picking the
        /// item already shown raises no SelectedIndexChanged, so the same action cannot be repeated
        /// without first choosing another.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            var node = tvCatalog.SelectedNode;
            if (node == null)
                return;
            switch (comboBox1.SelectedItem.ToString())
            {
                // Here 收缩总工程 acts on the selected node's subtree, not on the root as the
                // context-menu item does.
                case "收缩总工程":
                    {
                        CollapseNode(node);
                        break;
                    }
                case "总工程展开到当前节点":
                    {

                        bool flag =false;
                        RefushNodeTo(node,out flag);
                        ExpandToLvl(node);
                        break;
                    }
                case "展开一层":
                    {
                        node.Expand();
                        break;
                    }
                case "展开全部":
                    {
                        node.ExpandAll();
                        break;
                    }
                // Only sets collapsed flags on the children's catalogs down to the first 单项工程; the
                // node itself stays expanded.
                case "收缩":
                    {
                        RebuildDxCatalogCollapse(node.Nodes);
                        break;
                    }
                default:
                    break;
            }



            
        }

        private void BatchDeleteCatalog_Load(object sender, EventArgs e)
        {
            comboBox1.SelectedIndex = 0;
        }

        /// <summary>
        /// Disposes the container, which owns the context menu and the image list, then lets the
        /// base class dispose the form's controls.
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
        /// Builds the controls. The check-box tree is wired to tvCatalog_AfterCheck with the
        /// context menu and image list, and the combo box holds the item texts that its handler
        /// matches. btnCancel is also the form's CancelButton, so Esc closes the form with Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tvCatalog = new TreeView();
            this.msrGcCatalog = new ContextMenuStrip(this.components);
            this.收缩总工程ToolStripMenuItem = new ToolStripMenuItem();
            this.收缩单项工程ToolStripMenuItem = new ToolStripMenuItem();
            this.收缩单位工程ToolStripMenuItem = new ToolStripMenuItem();
            this.收缩分项工程ToolStripMenuItem = new ToolStripMenuItem();
            this.imgList1 = new ImageList(this.components);
            this.btnDel = new Button();
            this.btnCancel = new Button();
            this.btnCheckAllEmpty = new Button();
            this.label1 = new Label();
            this.收缩 = new Label();
            this.comboBox1 = new ComboBox();
            this.msrGcCatalog.SuspendLayout();
            this.SuspendLayout();
            // 
            // tvCatalog
            // 
            this.tvCatalog.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.tvCatalog.CheckBoxes = true;
            this.tvCatalog.ContextMenuStrip = this.msrGcCatalog;
            this.tvCatalog.HideSelection = false;
            this.tvCatalog.ImageIndex = 0;
            this.tvCatalog.ImageList = this.imgList1;
            this.tvCatalog.Location = new System.Drawing.Point(12, 36);
            this.tvCatalog.Name = "tvCatalog";
            this.tvCatalog.SelectedImageIndex = 0;
            this.tvCatalog.Size = new System.Drawing.Size(400, 380);
            this.tvCatalog.TabIndex = 2;
            this.tvCatalog.AfterCheck += new TreeViewEventHandler(this.tvCatalog_AfterCheck);
            // 
            // msrGcCatalog
            // 
            this.msrGcCatalog.Items.AddRange(new ToolStripItem[] {
            this.收缩总工程ToolStripMenuItem,
            this.收缩单项工程ToolStripMenuItem,
            this.收缩单位工程ToolStripMenuItem,
            this.收缩分项工程ToolStripMenuItem});
            this.msrGcCatalog.Name = "msrGcCatalog";
            this.msrGcCatalog.Size = new System.Drawing.Size(149, 92);
            // 
            // 收缩总工程ToolStripMenuItem
            // 
            this.收缩总工程ToolStripMenuItem.Name = "收缩总工程ToolStripMenuItem";
            this.收缩总工程ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.收缩总工程ToolStripMenuItem.Text = "收缩总工程";
            this.收缩总工程ToolStripMenuItem.Click += new EventHandler(this.收缩总工程ToolStripMenuItem_Click);
            // 
            // 收缩单项工程ToolStripMenuItem
            // 
            this.收缩单项工程ToolStripMenuItem.Name = "收缩单项工程ToolStripMenuItem";
            this.收缩单项工程ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.收缩单项工程ToolStripMenuItem.Text = "收缩单项工程";
            // 
            // 收缩单位工程ToolStripMenuItem
            // 
            this.收缩单位工程ToolStripMenuItem.Name = "收缩单位工程ToolStripMenuItem";
            this.收缩单位工程ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.收缩单位工程ToolStripMenuItem.Text = "收缩单位工程";
            // 
            // 收缩分项工程ToolStripMenuItem
            // 
            this.收缩分项工程ToolStripMenuItem.Name = "收缩分项工程ToolStripMenuItem";
            this.收缩分项工程ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.收缩分项工程ToolStripMenuItem.Text = "收缩分项工程";
            this.收缩分项工程ToolStripMenuItem.Click += new EventHandler(this.收缩分项工程ToolStripMenuItem_Click);
            // 
            // imgList1
            // 
            this.imgList1.ColorDepth = ColorDepth.Depth32Bit;
            this.imgList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imgList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(161, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "请勾选需要清空信息的工程：";
            // 
            // 收缩
            // 
            this.收缩.AutoSize = true;
            this.收缩.Location = new System.Drawing.Point(220, 12);
            this.收缩.Name = "收缩";
            this.收缩.Size = new System.Drawing.Size(59, 12);
            this.收缩.TabIndex = 1;
            this.收缩.Text = "展开/收缩";
            // 
            // comboBox1
            // 
            this.comboBox1.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Items.AddRange(new object[] {
            "收缩总工程",
            "总工程展开到当前节点",
            "展开一层",
            "展开全部",
            "收缩"});
            this.comboBox1.Location = new System.Drawing.Point(285, 8);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(127, 20);
            this.comboBox1.TabIndex = 6;
            this.comboBox1.SelectedIndexChanged += new EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // btnCheckAllEmpty
            // 
            this.btnCheckAllEmpty.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.btnCheckAllEmpty.Location = new System.Drawing.Point(12, 428);
            this.btnCheckAllEmpty.Name = "btnCheckAllEmpty";
            this.btnCheckAllEmpty.Size = new System.Drawing.Size(110, 28);
            this.btnCheckAllEmpty.TabIndex = 3;
            this.btnCheckAllEmpty.Text = "选择所有空工程";
            this.btnCheckAllEmpty.UseVisualStyleBackColor = true;
            this.btnCheckAllEmpty.Click += new EventHandler(this.btnCheckAllEmpty_Click);
            // 
            // btnDel
            // 
            this.btnDel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnDel.Location = new System.Drawing.Point(256, 428);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(75, 28);
            this.btnDel.TabIndex = 4;
            this.btnDel.Text = "确定";
            this.btnDel.UseVisualStyleBackColor = true;
            this.btnDel.Click += new EventHandler(this.btnDel_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(337, 428);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 28);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // BatchDeleteCatalog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(424, 468);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.收缩);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnCheckAllEmpty);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnDel);
            this.Controls.Add(this.tvCatalog);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BatchDeleteCatalog";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "批量清空工程信息";
            this.Load += new EventHandler(this.BatchDeleteCatalog_Load);
            this.msrGcCatalog.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

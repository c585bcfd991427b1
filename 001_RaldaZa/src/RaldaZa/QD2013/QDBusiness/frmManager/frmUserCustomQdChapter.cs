/*
 * Builds catalog trees from a flat list linked by ParentId: one rebuilds a WinForms TreeView from
 * scratch, the other appends one catalog's branch to a tree list. Both recurse level by level and
 * scan the whole list for each node's children.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013.Data.Core.Listing.Model;
using RaldaZa.UIControl;

namespace RaldaZa.QD2013.QDBusiness.frmManager
{
    /// <summary>
    /// 用户补充清单的目录树：目录按父子关系建成树视图的节点（Name 为目录 ID，Tag 为目录）
    /// </summary>
    public static class frmUserCustomQdChapter
    {
        public static void CreateChaperTree(List<Listing> catalogs, TreeView tree)
        {
            tree.Nodes.Clear();
            // Roots are catalogs whose parent id is not in the list: with ids 1, 2, 3 and parents
            // 0, 1, 1, catalog 1 is a root and 2 and 3 sit under it.
            HashSet<int> ids = new HashSet<int>(catalogs.Select(c => c.Id));
            AddChildren(catalogs, catalogs.Where(c => !ids.Contains(c.ParentId)), tree.Nodes);
        }

        private static void AddChildren(List<Listing> catalogs, IEnumerable<Listing> children, TreeNodeCollection nodes)
        {
            foreach (Listing catalog in children)
            {
                // The node's key is the id text, so a node can be found again by its catalog id;
                // children keep list order here, unlike the tree-list version, which sorts by
                // SortIndex.
                TreeNode node = nodes.Add(catalog.Id.ToString(), catalog.Name);
                node.Tag = catalog;
                // An entry whose ParentId is its own Id is not added as its own child, which would
                // otherwise recurse forever.
                AddChildren(catalogs, catalogs.Where(c => c.ParentId == catalog.Id && c.Id != catalog.Id), node.Nodes);
            }
        }

        /// <summary>
        /// 目录 catalogId 与其下各级目录放入树表
        /// </summary>
        public static void CreateTreeListChild(List<Listing> catalogs, int catalogId, bool withListings, cxTreeList treeList)
        {
            Listing catalog = catalogs.FirstOrDefault(c => c.Id == catalogId);
            // An unknown catalogId leaves the tree list untouched.
            if (catalog == null)
                return;
            AddNode(catalogs, catalog, null, treeList);
        }

        private static void AddNode(List<Listing> catalogs, Listing catalog, TreeListNode parent, cxTreeList treeList)
        {
            // The top catalog goes in at root level (parent null), and the tree list is not
            // cleared first.
            TreeListNode node = treeList.AppendNode(catalog, parent);
            node.Tag = catalog;
            foreach (Listing child in catalogs.Where(c => c.ParentId == catalog.Id && c.Id != catalog.Id).OrderBy(c => c.SortIndex))
                AddNode(catalogs, child, node, treeList);
        }
    }
}

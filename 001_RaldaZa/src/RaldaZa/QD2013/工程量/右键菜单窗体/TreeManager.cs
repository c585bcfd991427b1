using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.工程量.右键菜单窗体
{
    /// <summary>
    /// Builds the TreeView nodes of a project's catalog tree (each node's Tag is its catalog).
    /// </summary>
    public static class TreeManager
    {
        private static readonly ConditionalWeakTable<GcCatalog, TreeNode[]> _items = new ConditionalWeakTable<GcCatalog, TreeNode[]>();

        /// <summary>
        /// Makes the nodes of the sub-catalogs of each catalog (ItemsOf gives them); visit is called on each
        /// collection of nodes made, the deepest first.
        /// </summary>
        public static void GenCatalogTreeNode(GcCatalog[] catalogs, Action<TreeNodeCollection> visit)
        {
            var holder = new TreeView();
            foreach (GcCatalog catalog in catalogs)
            {
                TreeNode[] nodes = catalog.Catalogs.Select(NewNode).ToArray();
                holder.Nodes.Clear();
                holder.Nodes.AddRange(nodes);
                holder.Nodes.PostorderTraversal(visit);
                holder.Nodes.Clear();
                _items.Remove(catalog);
                _items.Add(catalog, nodes);
            }
        }

        /// <summary>
        /// The nodes GenCatalogTreeNode made for the sub-catalogs of the catalog (none before).
        /// </summary>
        public static TreeNode[] ItemsOf(GcCatalog catalog)
        {
            TreeNode[] nodes;
            return _items.TryGetValue(catalog, out nodes) ? nodes : new TreeNode[0];
        }

        private static TreeNode NewNode(GcCatalog catalog)
        {
            var node = new TreeNode(catalog.Name) { Tag = catalog };
            foreach (GcCatalog child in catalog.Catalogs)
                node.Nodes.Add(NewNode(child));
            return node;
        }
    }
}

using System.Collections;
using System.Linq;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.Framework.Core;
using RaldaZa.QD2013.Model;

namespace RaldaZa.UIControl
{
    /// <summary>
    /// Fills and walks a fee tree (a cxTreeList whose nodes carry fee rows, FyItem, as their data).
    /// </summary>
    public static class FormationTreeHelper
    {
        /// <summary>
        /// Shows the catalog's cost summary rows, each child under its row; nothing without a catalog or table.
        /// </summary>
        public static void LoadFyTreeData(cxTreeList tree, GcCatalog fxgc)
        {
            tree.BeginUnboundLoad();
            try
            {
                tree.ClearNodes();
                FyTable table = fxgc == null ? null : fxgc.FyTable;
                if (table != null && table.FyItems != null)
                    AddRows(tree, table.FyItems, null);
            }
            finally
            {
                tree.EndUnboundLoad();
            }
            tree.ExpandAll();
        }

        private static void AddRows(cxTreeList tree, FyList rows, TreeListNode parent)
        {
            foreach (FyItem row in rows)
            {
                TreeListNode node = tree.AppendNode(row, parent, row);
                if (row.FyItems != null)
                    AddRows(tree, row.FyItems, node);
            }
        }

        /// <summary>
        /// The rows the tree shows; null when it shows none.
        /// </summary>
        public static IList GetDataSourceAsList(cxTreeList tree)
        {
            var rows = tree.AllNodes().Select(n => n.Tag).Where(t => t != null).ToList();
            return rows.Count == 0 ? null : rows;
        }

        /// <summary>
        /// The nodes read their rows' values anew: the tree is repainted.
        /// </summary>
        public static void UpdateSyncUp(cxTreeList tree)
        {
            tree.Invalidate();
        }

        public static void GoTofocus(cxTreeList tree, IQList list)
        {
            Focus(tree, list);
        }

        public static void GoTofocus(cxTreeList tree, Element element)
        {
            Focus(tree, element);
        }

        private static void Focus(cxTreeList tree, object row)
        {
            TreeListNode node = tree.AllNodes().FirstOrDefault(n => n.Tag == row);
            if (node != null)
                tree.FocusedNode = node;
        }

        public static void SelectAll(cxTreeList tree)
        {
            tree.SelectAll();
        }
    }
}

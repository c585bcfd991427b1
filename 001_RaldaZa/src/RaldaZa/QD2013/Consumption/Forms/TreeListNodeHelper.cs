using System.Collections.Generic;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013.Model;
using RaldaZa.UIControl;

namespace RaldaZa.QD2013.Consumption.Forms
{
    /// <summary>
    /// Rows of the project's elements in a tree: the row's tag is its element.
    /// </summary>
    public static class TreeListNodeHelper
    {
        /// <summary>
        /// A row for the element under the parent row (a top row when it is null).
        /// </summary>
        public static TreeListNode Add(cxTreeList treeList, Element element, TreeListNode parent)
        {
            return treeList.AppendNode(element, parent, element);
        }

        /// <summary>
        /// The item of the row, null for none or a row of another element.
        /// </summary>
        public static XmItem GetXmItem(TreeListNode node)
        {
            return node == null ? null : node.Tag as XmItem;
        }
    }

    /// <summary>
    /// 消耗量的公用方法
    /// </summary>
    public static class HLD2013CommonMethod
    {
        /// <summary>
        /// The lines of a ration that holds none: no ration library is read here, so it stays without lines.
        /// </summary>
        public static HLList GetHlItems(XmItem ration)
        {
            return ration.HLItems ?? new HLList();
        }
    }

    /// <summary>
    /// 目录的公用方法
    /// </summary>
    public static class CatalogCommonMethod
    {
        /// <summary>
        /// 子目录对应的原始定额: the ration rows (rows under another) of the bill page's tree whose item belongs to the catalog;
        /// none without a bill page.
        /// </summary>
        public static List<TreeListNode> GetMainNodesByCatalog(cxTreeList treeList, cxTreeList fbfxTree, GcCatalog catalog)
        {
            var nodes = new List<TreeListNode>();
            if (fbfxTree == null || catalog == null)
                return nodes;
            foreach (TreeListNode node in fbfxTree.AllNodes())
            {
                XmItem xm = TreeListNodeHelper.GetXmItem(node);
                if (node.ParentNode != null && xm != null && xm.GetCatalog() == catalog)
                    nodes.Add(node);
            }
            return nodes;
        }
    }
}

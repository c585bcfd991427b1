using System;
using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 树结构: the bill items of a unit or sub-part work with the rations under them, in tree order
    /// (each item followed by its rations), as the 建设工程造价数据 export walks them.
    /// </summary>
    public class XmTree
    {
        private readonly GcCatalog catalog;

        public XmTree(GcCatalog catalog)
        {
            this.catalog = catalog;
        }

        public List<XmItem> GetNodes()
        {
            return catalog.GetXmItems(true);
        }

        /// <summary>
        /// The nodes the condition keeps, with (withParents) or without the items above them.
        /// </summary>
        public XmTreeSkeleton ToSkeleton(Func<XmItem, bool> keep, bool withParents)
        {
            var nodes = GetNodes().Where(keep).ToList();
            if (withParents)
                nodes = GetNodes().Where(t => nodes.Contains(t) || nodes.Any(n => n.ParentXm == t)).ToList();
            return new XmTreeSkeleton(nodes);
        }
    }

    /// <summary>
    /// Part of a tree of items (XmTree.ToSkeleton).
    /// </summary>
    public class XmTreeSkeleton
    {
        private readonly List<XmItem> nodes;

        public XmTreeSkeleton(List<XmItem> nodes)
        {
            this.nodes = nodes;
        }

        /// <summary>
        /// 所有项目信息: the items of the part, as a list item keeps them (XmItem.t50_syxmxx).
        /// </summary>
        public List<XmItem> ToXmSyxmxx()
        {
            return nodes.ToList();
        }
    }
}

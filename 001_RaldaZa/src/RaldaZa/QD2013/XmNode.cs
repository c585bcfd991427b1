using System.Collections.Generic;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// The tree of a project's catalogs an XmSelector lists.
    /// </summary>
    public class XmCatalogTree
    {
        public List<XmNode> Nodes { get; } = new List<XmNode>();
    }

    /// <summary>
    /// A catalog (TagInfo) in an XmSelector's tree, with the nodes of its child catalogs.
    /// </summary>
    public class XmNode
    {
        public XmNode(XmSelector selector, GcCatalog tagInfo)
        {
            this.Selector = selector;
            this.TagInfo = tagInfo;
        }

        public XmSelector Selector { get; private set; }

        public GcCatalog TagInfo { get; private set; }

        public List<XmNode> Nodes { get; } = new List<XmNode>();

        /// <summary>
        /// A tree list node for this node and its children, each holding its XmNode as its record (Tag).
        /// </summary>
        public TreeListNode CreateTreeListNode()
        {
            var made = new TreeListNode { Tag = this };
            foreach (XmNode child in this.Nodes)
                made.Nodes.Add(child.CreateTreeListNode());
            return made;
        }
    }
}

using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QD2013.QdViewShare.基础数据导航.Forms
{
    /// <summary>
    /// The active element view: its table, whose tree finds the node shown for an element.
    /// </summary>
    public class ElementView
    {
        public ElementView TableView { get { return this; } }

        public ElementView TreeList { get { return this; } }

        public List<XmTreeNode> Nodes { get; } = new List<XmTreeNode>();

        public object GetNodeByTag(object tag)
        {
            return Nodes.FirstOrDefault(n => Equals(n.Tag, tag));
        }
    }
}

using System;
using System.Collections.Generic;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.工程量.Forms
{
    /// <summary>
    /// Walks the rows of a tree list one by one (SetNode) and puts the new names set on their items
    /// (修改后的名称 / 修改后名称) into effect with ConfirmChanges.
    /// </summary>
    public class ClsTreeList : IDisposable
    {
        private readonly TreeList _tree;
        private TreeListNode _current;

        public ClsTreeList(TreeList tree)
        {
            _tree = tree;
            node = new List<TreeListNode>();
            if (tree != null)
                tree.NodesIterator.DoOperation(n => node.Add(n));
        }

        /// <summary>Every row of the tree, in tree order.</summary>
        public List<TreeListNode> node { get; private set; }

        public void SetNode(TreeListNode treeNode)
        {
            _current = treeNode;
        }

        /// <summary>The object of the current row.</summary>
        public object Model
        {
            get { return _current == null ? null : _current.Tag; }
        }

        public XmItem XmItem
        {
            get { return Model as XmItem; }
        }

        public HLItem HLItem
        {
            get { return Model as HLItem; }
        }

        public TreeListNode FocusedNode
        {
            get { return _tree == null ? null : _tree.FocusedNode; }
        }

        public void RefreshRow(TreeListNode treeNode)
        {
            if (_tree != null)
                _tree.Refresh();
        }

        public void RefreshAllNodes()
        {
            if (_tree != null)
                _tree.Refresh();
        }

        /// <summary>
        /// The items of the rows take the new names set on them; the new names are cleared.
        /// </summary>
        public void ConfirmChanges()
        {
            foreach (TreeListNode treeNode in node)
            {
                XmItem xm = treeNode.Tag as XmItem;
                if (xm != null && xm.修改后的名称 != null)
                {
                    xm.名称 = xm.修改后的名称;
                    xm.修改后的名称 = null;
                }
                if (xm != null && xm.修改后名称 != null)
                {
                    xm.名称 = xm.修改后名称;
                    xm.修改后名称 = null;
                }
                HLItem hl = treeNode.Tag as HLItem;
                if (hl != null && hl.修改后名称 != null)
                {
                    hl.名称 = hl.修改后名称;
                    hl.修改后名称 = null;
                }
            }
        }

        public void Dispose()
        {
            _current = null;
        }
    }
}

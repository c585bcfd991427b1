using System.Collections.Generic;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013.Model;

namespace RaldaZa.UIControl
{
    /// <summary>
    /// A row of a tree that LoadTree fills from a catalog: the bill or ration item (XiangMu) and whether the
    /// user ticked it.
    /// </summary>
    public class DefineItem
    {
        public DefineItem(XmItem xiangMu)
        {
            XiangMu = xiangMu;
        }

        public XmItem XiangMu { get; private set; }

        public bool Checked { get; set; }

        /// <summary>
        /// Ticks or clears this row and every row below it.
        /// </summary>
        public void CheckNode(bool check, TreeListNode node)
        {
            Checked = check;
            node.Checked = check;
            foreach (TreeListNode child in node.Nodes)
            {
                DefineItem item = child.Tag as DefineItem;
                if (item != null)
                    item.CheckNode(check, child);
            }
        }

        /// <summary>
        /// Adds the items of the ticked rows of this node and below it, in tree order.
        /// </summary>
        public void GetCheckedXmModelByNode(TreeListNode node, ref List<XmItem> list)
        {
            if (Checked && !list.Contains(XiangMu))
                list.Add(XiangMu);
            foreach (TreeListNode child in node.Nodes)
            {
                DefineItem item = child.Tag as DefineItem;
                if (item != null)
                    item.GetCheckedXmModelByNode(child, ref list);
            }
        }
    }
}

using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013.Model.工具类.ClHz;

namespace RaldaZa.QD2013.材料汇总
{
    /// <summary>
    /// A row the row tool (ColorTagFrm) can set: a node standing for a node of the tree, its tag the
    /// summary item that node shows, with that item's colour and row category.
    /// </summary>
    public class ColorTagRow : TreeListNode
    {
        public ColorTagRow(TreeListNode node)
        {
            Node = node;
            Item = ItemOf(node);
            Tag = Item;
        }

        public TreeListNode Node { get; private set; }

        public ClHzItem Item { get; private set; }

        public int Color
        {
            get { return Item.Color; }
        }

        public int Symbol2
        {
            get { return Item.Symbol2; }
        }

        /// <summary>
        /// The summary item a node shows (its tag or its bound record); null for another node.
        /// </summary>
        public static ClHzItem ItemOf(TreeListNode node)
        {
            return node == null ? null : (node.Tag ?? node.DataRecord) as ClHzItem;
        }
    }
}

using System.Collections;
using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.Model.HYGL;

namespace RaldaZa.QD2013.Model
{
    public partial class HLItem
    {
        [System.NonSerialized]
        private List<HLItem> _addedItems;

        [System.NonSerialized]
        private HlTreeNode _treeNode;

        public HLItem()
        {
        }

        /// <summary>
        /// An item of the material type clitemType whose price source is relaSourceId.
        /// </summary>
        public HLItem(int clitemType, int relaSourceId)
        {
            ClitemType = clitemType;
            RelaSourceId = relaSourceId;
        }

        /// <summary>
        /// 元素类别: a line item is a labour, material or machine item (工料机项目) unless set.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public elemType Kind { get; set; } = elemType.工料机项目;

        [System.Xml.Serialization.XmlIgnore]
        public int Addition { get; set; }

        /// <summary>
        /// Takes item into this item's composition (the item keeps its own place).
        /// </summary>
        public void Add(HLItem item)
        {
            if (_addedItems == null)
                _addedItems = new List<HLItem>();
            _addedItems.Add(item);
        }

        /// <summary>
        /// The price rows of the item's composition: the items added to it, then its 半成品 items.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public IEnumerable SubItems
        {
            get
            {
                var items = (_addedItems ?? new List<HLItem>()).Concat(BcpItems == null ? Enumerable.Empty<HLItem>() : BcpItems.Cast<HLItem>());
                return items.Select(item => new PriceRow(item)).ToList();
            }
        }

        /// <summary>
        /// The outermost item this item is part of (itself when it is part of none).
        /// </summary>
        public HLItem GetTopHLItem()
        {
            HLItem top = this;
            HLItem up;
            while ((up = top.ReversalParent<HLItem>(false)) != null)
                top = up;
            return top;
        }

        /// <summary>
        /// Builds (anew) the item's node in the price tree, with its composition's nodes.
        /// </summary>
        public HlTreeNode ToTreeNode()
        {
            _treeNode = new HlTreeNode(this);
            if (BcpItems != null)
                foreach (HLItem item in BcpItems)
                    _treeNode.Nodes.Add(item.ToTreeNode());
            return _treeNode;
        }

        /// <summary>
        /// The item's node as the price tree was last built (null before).
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public HlTreeNode TreeNode
        {
            get { return _treeNode; }
        }
    }
}

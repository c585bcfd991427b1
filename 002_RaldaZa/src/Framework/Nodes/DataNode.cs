using System.Collections.Generic;
using RaldaZa.Framework.Nodes.Base;
using RaldaZa.Framework.Nodes.Items;

namespace RaldaZa.Framework.Nodes
{
    /// <summary>
    /// Data node with child nodes and items
    /// </summary>
    internal class DataNode : NodeBase
    {
        /// <summary>
        /// Name and value are untyped objects, so callers must cast them to the type they expect.
        /// </summary>
        private object _name;
        private object _value;
        /// <summary>
        /// Child nodes and items are separate lists; both start as null until assigned.
        /// </summary>
        private List<DataNode> _children;
        private List<DataNodeItem> _items;
    }
}

namespace RaldaZa.Framework.Nodes.Items
{
    /// <summary>
    /// Item of a data node
    /// </summary>
    internal class DataNodeItem
    {
        private object _name;
        private object _value;
    }
}

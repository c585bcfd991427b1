using System;
using System.Collections.ObjectModel;

namespace QB.Core.DataModels
{
    /// <summary>
    /// 模板目录树: the root nodes of one tree of the template catalog (原项目 / 新项目).
    /// </summary>
    [Serializable]
    public class TemPlateCatalogTree
    {
        private readonly ObservableCollection<TemPlateCatalogDateModel> nodes;

        public TemPlateCatalogTree()
        {
            nodes = new TemPlateCatalogNodes(this);
        }

        /// <summary>
        /// 根节点; a node added here belongs to this tree (NodeOwner).
        /// </summary>
        public ObservableCollection<TemPlateCatalogDateModel> Nodes { get { return nodes; } }
    }

    /// <summary>
    /// The child nodes of a catalog node or the root nodes of a tree: an added node gets the
    /// catalog as its Parent (and the owner tree as its NodeOwner); a removed node loses them.
    /// </summary>
    [Serializable]
    public class TemPlateCatalogNodes : ObservableCollection<TemPlateCatalogDateModel>
    {
        private readonly TemPlateCatalogDateModel parent;
        private readonly TemPlateCatalogTree tree;

        public TemPlateCatalogNodes(TemPlateCatalogDateModel parent)
        {
            this.parent = parent;
        }

        public TemPlateCatalogNodes(TemPlateCatalogTree tree)
        {
            this.tree = tree;
        }

        private void Attach(TemPlateCatalogDateModel item)
        {
            if (item == null) return;
            item.Parent = parent;
            item.NodeOwner = tree ?? parent.NodeOwner;
        }

        protected override void InsertItem(int index, TemPlateCatalogDateModel item)
        {
            Attach(item);
            base.InsertItem(index, item);
        }

        protected override void SetItem(int index, TemPlateCatalogDateModel item)
        {
            Attach(item);
            base.SetItem(index, item);
        }

        protected override void RemoveItem(int index)
        {
            var item = this[index];
            if (item != null && item.Parent == parent) item.Parent = null;
            base.RemoveItem(index);
        }
    }

    /// <summary>
    /// A tree item's text (the name a node's full name is formatted from).
    /// </summary>
    public class TreeItemModel
    {
        public string Text { get; set; }
    }
}

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// A node that binds one element into a tree view; its children are the nodes of the
    /// element's child elements.
    /// </summary>
    public sealed class BandNode
    {
        private readonly BandNodeList _children;

        public BandNode(BandNode owner, Element element)
        {
            this.Owner = owner;
            this.Element = element;
            this._children = new BandNodeList { Owner = this };
        }

        /// <summary>
        /// The node above this one; null for the top node.
        /// </summary>
        public BandNode Owner
        {
            get;
            set;
        }

        public Element Element
        {
            get;
            private set;
        }

        public BandNodeList Children
        {
            get { return this._children; }
        }

        /// <summary>
        /// Builds the node tree of element and all its descendants; removed elements are left
        /// out together with their subtrees.
        /// </summary>
        public static BandNode GenerateValue(Element element)
        {
            BandNode node = new BandNode(null, element);
            node.AddChildNodes();
            return node;
        }

        private void AddChildNodes()
        {
            IElementList list = this.Element == null ? null : this.Element.GetChildElementList();
            if (list == null)
            {
                return;
            }
            foreach (object item in list)
            {
                Element child = item as Element;
                if (child == null || child.Removed)
                {
                    continue;
                }
                BandNode childNode = this._children.NewItem(child);
                this._children.Add(childNode);
                childNode.AddChildNodes();
            }
        }
    }
}

namespace RaldaZa.QD2013.QdViewShare.基础数据导航.Forms
{
    /// <summary>
    /// A node of the element view's tree and the table control shown for it.
    /// </summary>
    public class XmTreeNode : IXmTree
    {
        public object Tag { get; set; }

        public XmTableUI PluginInstanceUI { get; set; }

        public XmTreeNode DirectNode { get; set; }
    }
}

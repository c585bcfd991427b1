namespace RaldaZa.QD2013.QdViewShare.基础数据导航.Forms
{
    /// <summary>
    /// A tree node of the element view holding its element's machine node.
    /// </summary>
    public interface IXmTree
    {
        XmTreeNode DirectNode { get; }
    }
}

namespace RaldaZa.QD2013.QdViewShare.基础数据导航.Forms
{
    /// <summary>
    /// A row of the enterprise machine shift price (台班) table.
    /// </summary>
    public class MatrControlNodeBase : XmElementTreeNode
    {
    }
}

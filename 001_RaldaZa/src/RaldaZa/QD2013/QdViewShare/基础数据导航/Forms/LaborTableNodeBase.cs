namespace RaldaZa.QD2013.QdViewShare.基础数据导航.Forms
{
    /// <summary>
    /// A row of the enterprise labour (人工) price table.
    /// </summary>
    public class LaborTableNodeBase : XmElementTreeNode
    {
    }
}

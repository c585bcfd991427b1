namespace RaldaZa.QD2013.QdViewShare.基础数据导航.Forms
{
    /// <summary>
    /// A row of the enterprise material (材料) price table.
    /// </summary>
    public class MaterialTableNodeBase : XmElementTreeNode
    {
    }
}

namespace RaldaZa.QD2013.QdViewShare.基础数据导航.Forms
{
    /// <summary>
    /// A row of the enterprise machine (机械) price table.
    /// </summary>
    public class MachineTableNodeBase : XmElementTreeNode
    {
    }
}

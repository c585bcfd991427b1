namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// A material line is a resource whose price the main material and equipment price window changes.
    /// </summary>
    public partial class HLItem : RaldaZa.QD2013.基础单价.IResourceItem
    {
    }
}

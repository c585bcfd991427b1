using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.取费设置
{
    /// <summary>
    /// A step over a block of catalogs that gives back the catalog it works on.
    /// </summary>
    public interface IBlockAction
    {
        GcCatalog Execute();
    }
}

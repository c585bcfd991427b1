namespace RaldaZa.QD2013.Interface
{
    /// <summary>
    /// A grid that searches below a parent catalog.
    /// </summary>
    public interface ISearch
    {
        string DefaultParentCatalogId { get; set; }
    }
}

using RaldaZa.Framework.Core;
using RaldaZa.QD2013.Evt2;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Catalog list whose indexer returns catalog nodes, hiding the base indexer.
    /// </summary>
    public interface IGcCatalogList : IElementList
    {
        new GcCatalog this[int index] { set; get; }
    }
}

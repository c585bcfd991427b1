/*
 * An IElementList whose indexer is redeclared with new so that it gets and sets GcCatalog.
 */
using RaldaZa.Framework.Core;

namespace RaldaZa.QD2013.Model
{
    public interface IGcCatalogList : IElementList
    {
        new GcCatalog this[int index] { set; get; }
    }
}

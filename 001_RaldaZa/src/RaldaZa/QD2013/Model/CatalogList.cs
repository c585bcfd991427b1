using System;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// The child catalogs of a catalog; read through IGcCatalogList its items are GcCatalog.
    /// </summary>
    [Serializable]
    public class CatalogList<T> : ElementList<T>, IGcCatalogList where T : GcCatalog, new()
    {
        public CatalogList() : base()
        {
        }

        public CatalogList(object owner) : base(owner)
        {
        }

        /// <summary>
        /// Setting an item that is not a T throws InvalidCastException.
        /// </summary>
        GcCatalog IGcCatalogList.this[int index]
        {
            get { return this[index]; }
            set { this[index] = (T)value; }
        }
    }
}

using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.MeasuresFee
{
    /// <summary>
    /// A project's catalogs, in tree order, and the fee items of those that carry them (by catalog Id).
    /// </summary>
    public class GcService
    {
        public GcService(Document document)
        {
            Catalogs = new List<GcCatalog>();
            CatalogsDetail = new CatalogDetailMap();
            if (document != null)
                foreach (GcCatalog catalog in document.Catalogs)
                    Add(catalog);
        }

        public List<GcCatalog> Catalogs { get; private set; }

        public CatalogDetailMap CatalogsDetail { get; private set; }

        private void Add(GcCatalog catalog)
        {
            Catalogs.Add(catalog);
            Fxgc fxgc = catalog as Fxgc;
            if (catalog.Id != null && fxgc != null && fxgc.FyItems != null && !CatalogsDetail.ContainsKey(catalog.Id))
                CatalogsDetail[catalog.Id] = new CatalogDetail { FyItems = fxgc.FyItems.Cast<FyItem>().ToList() };
            foreach (GcCatalog child in catalog.Catalogs)
                Add(child);
        }
    }

    /// <summary>
    /// The fee items of one catalog.
    /// </summary>
    public class CatalogDetail
    {
        public List<FyItem> FyItems { get; set; }
    }

    /// <summary>
    /// The fee items of the catalogs by catalog Id; a catalog without an Id has none.
    /// </summary>
    public class CatalogDetailMap : Dictionary<string, CatalogDetail>
    {
        public new bool ContainsKey(string id)
        {
            return id != null && base.ContainsKey(id);
        }
    }
}

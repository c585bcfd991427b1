using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QdViewShare.Check;
using System.Collections.Generic;

namespace RaldaZa.QD2013.工程量.Helps
{
    /// <summary>
    /// A catalog tree node: a caption, its GcCatalog, and child nodes. CatalogList stays null until
    /// the first child is added.
    /// </summary>
    public class CatalogData
    {
        bool _IsNew;
        public CatalogData parent;
        private List<CatalogData> _CatalogList;

        public CatalogData(CatalogData catData)
        {
            ;
        }

        public CatalogData()
        {
            // Starts with an empty catalog (a unit project; GcCatalog itself is abstract), so Data is
            // non-null for this constructor.
            Data = new Dwgc();
        }

        public CatalogData(string caption, GcCatalog data)
        {
            Caption = caption;
            Data = data;
        }

        public bool IsNew
        {
            get
            {
                return _IsNew;
            }
            set
            {
                _IsNew = value;
            }
        }

        public GcCatalog Data;

        public string Caption;

        public List<CatalogData> CatalogList
        {
            get
            {
                return _CatalogList;
            }
            set
            {
                _CatalogList = value;
            }
        }
    }

    public static class ImportCatalogHelper
    {
        /// <summary>
        /// Builds the tree under Catalog. With isClearData true, existing children are removed
        /// first. Each GcCatalog in Doc.Catalogs is then added together with all its
        /// sub-catalogs.
        /// </summary>
        public static void LoadDoc(CatalogData Catalog, Document Doc, bool isClearData = true)
        {
            if (isClearData)
            {
                if (!CleraCatalog(Catalog))
                {
                    return;
                }
            }


            foreach (CatalogData c in Catalog.CatalogList)
            {
                AddChild(Catalog, c.Data);
            }

            foreach (GcCatalog gc in Doc.Catalogs) //gcGcCatalog索引
            {
                AddChild(Catalog, gc);
            }
        }

        /// <summary>
        /// Clears the list in place. A null list stays null. Returns true on every path.
        /// </summary>
        private static bool CleraCatalog(CatalogData Catalog)
        {

            if (Catalog.CatalogList != null)
            {
                Catalog.CatalogList.Clear();
            }

            return true;
        }

        /// <summary>
        /// Recursive, so the depth equals the GcCatalog nesting. Example: A containing B and C,
        /// with B containing D, yields pCat → A → {B → D, C}.
        /// </summary>
        static void AddChild(CatalogData pCat, GcCatalog gcCat)
        {

            // The node caption is the catalog's name (gcCat.Name), and the GcCatalog itself is kept
            // as Data.
            var cat = new CatalogData(gcCat.Name, gcCat);

            if (pCat.CatalogList == null)
            {
                pCat.CatalogList = new List<CatalogData>();
            }

            pCat.CatalogList.Add(cat);

            if (gcCat.Catalogs != null)
            {
                foreach (GcCatalog gc in gcCat.Catalogs)
                {
                    AddChild(cat, gc);
                }
            }

        }
    }
}

using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.WorkSpace.Forms
{
    /// <summary>
    /// Collects the elements a page lists for a catalog: its bill items, or (人员工程) the lines under them.
    /// </summary>
    public class XmListCollector
    {
        /// <summary>The bill items of the catalog and the catalogs under it.</summary>
        public List<ValuationElement> GetXms(GcCatalog catalog)
        {
            var items = new List<ValuationElement>();
            AddAll(items, catalog, XmListType.None);
            return items;
        }

        /// <summary>The lines (人材机) under the bill items of the catalog and the catalogs under it.</summary>
        public List<ValuationElement> GetRygcs(GcCatalog catalog)
        {
            var items = new List<ValuationElement>();
            AddAll(items, catalog, XmListType.Rygc);
            return items;
        }

        /// <summary>
        /// Adds the elements of the list kind the catalog itself holds (not its sub-catalogs), each once:
        /// XmListType.Rygc the lines under its bill items, any other kind the bill items.
        /// </summary>
        public static void AddElements(List<ValuationElement> items, GcCatalog catalog, XmListType type)
        {
            if (catalog == null)
                return;
            foreach (XmItem item in catalog.GetXmItems(true, false))
            {
                var found = type == XmListType.Rygc ? item.HLItems.Cast<ValuationElement>() : new ValuationElement[] { item };
                foreach (var value in found)
                    if (!items.Contains(value))
                        items.Add(value);
            }
        }

        private static void AddAll(List<ValuationElement> items, GcCatalog catalog, XmListType type)
        {
            if (catalog == null)
                return;
            AddElements(items, catalog, type);
            foreach (GcCatalog child in catalog.Catalogs)
                AddAll(items, child, type);
        }
    }
}

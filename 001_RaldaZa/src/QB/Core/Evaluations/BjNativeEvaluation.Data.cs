using System.Collections.Generic;
using System.IO;
using System.Linq;
using QB.Model;
using QB.Model.FJ;

namespace QB.Core.Evaluations
{
    /// <summary>
    /// 北京本地评标's sheet reading: a bidding's file read by the exchange-file reader.
    /// </summary>
    public partial class BjNativeEvaluation
    {
        /// <summary>
        /// The file's sections that hold items (the sheet's ranges); the file is read when it is not yet.
        /// </summary>
        private object ParseRangeByDocument(Document document)
        {
            if (document.RootCatalog == null && File.Exists(document.FullFileName))
                document.SetRootCatalog(new ParseService().Parse(document.FullFileName, null, true, false).RootCatalog);
            var sections = new List<Catalog>();
            Collect(document.RootCatalog, document, sections);
            return sections;
        }

        private static void Collect(Catalog catalog, Document document, List<Catalog> sections)
        {
            if (catalog == null)
                return;
            if (catalog.Document == null)
                catalog.Document = document;
            if ((catalog.XmItems != null && catalog.XmItems.Count > 0) || (catalog.ClItems != null && catalog.ClItems.Count > 0))
                sections.Add(catalog);
            foreach (Catalog child in catalog.Catalogs ?? new List<Catalog>())
                Collect(child, document, sections);
        }

        /// <summary>
        /// Each section's total (GCHJ): its items' totals and its subsections'.
        /// </summary>
        private void Compute(Document document)
        {
            Sum(document.RootCatalog);
        }

        private static decimal Sum(Catalog catalog)
        {
            if (catalog == null)
                return 0m;
            decimal total = (catalog.XmItems ?? new List<XmItem>()).Sum(i => i.HJ)
                + (catalog.Catalogs ?? new List<Catalog>()).Sum(c => Sum(c));
            catalog.GCHJ = total;
            return total;
        }
    }
}

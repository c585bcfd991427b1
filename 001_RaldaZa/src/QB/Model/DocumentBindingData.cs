using System;
using System.Collections.Generic;

namespace QB.Model
{
    /// <summary>
    /// A document's catalogs looked up by their path.
    /// </summary>
    public class DocumentBindingData
    {
        private readonly Document _document;

        public DocumentBindingData(Document document)
        {
            _document = document;
        }

        /// <summary>
        /// Calls back with the catalogs whose Path is path (an empty list when none).
        /// </summary>
        public void GetItems(string path, Action<List<Catalog>> callback)
        {
            var found = new List<Catalog>();
            Collect(_document.RootCatalog, path, found);
            callback(found);
        }

        private static void Collect(Catalog catalog, string path, List<Catalog> found)
        {
            if (catalog == null)
                return;
            if (catalog.Path == path)
                found.Add(catalog);
            if (catalog.Catalogs != null)
                foreach (Catalog child in catalog.Catalogs)
                    Collect(child, path, found);
        }
    }
}

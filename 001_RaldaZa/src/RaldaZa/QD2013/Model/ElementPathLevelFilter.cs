namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// A filter of the index analysis that passes the analysis items of one catalog path (QdAnalzeOption.SameLevelPath):
    /// the path of the catalog the item's first element stands in starts with it, or, with IsEqualCheck, is it.
    /// </summary>
    public class ElementPathLevelFilter : ElementFilter
    {
        private readonly string _path;

        public ElementPathLevelFilter(string path)
        {
            _path = path;
        }

        public bool IsEqualCheck { get; set; }

        public bool IsMatched(Analyze.QdAnalzeItem item)
        {
            if (item == null)
                return false;
            foreach (var analzed in item.Items)
            {
                var element = analzed as Element;
                GcCatalog catalog = element as GcCatalog ?? element?.AnalzeCatalog;
                if (catalog == null)
                    continue;
                string path = catalog.PathDescription ?? "";
                return IsEqualCheck ? path == _path : path.StartsWith(_path);
            }
            return false;
        }
    }
}

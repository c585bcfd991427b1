namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// A catalog's code and place: Bm reads and writes the catalog's Bh, Index is its place among its siblings.
    /// </summary>
    public class Xmlx
    {
        private readonly GcCatalog _catalog;

        public Xmlx(GcCatalog catalog)
        {
            _catalog = catalog;
        }

        public string Bm { get { return _catalog.Bh; } set { _catalog.Bh = value; } }

        public int Index { get { var owner = _catalog.Owner as System.Collections.IList; return owner == null ? 0 : owner.IndexOf(_catalog); } }
    }
}

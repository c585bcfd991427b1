using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QDBusiness.自动调价
{
    /// <summary>
    /// Target value bound to one catalog and its document.
    /// </summary>
    public class CatalogJeTargetValue : ITargetValue
    {
        private readonly GcCatalog _catalog;

        private double _destValue;

        private readonly double _oldValue;
        private readonly Document _document;

        public double DestValue
        {
            get { return _destValue; }
            set { _destValue = value; }
        }

        public Document CurDocument
        {
            get { return _document; }
        } 
        /// <summary>
        /// The catalog must not be null, because its document is read here. DestValue defaults to 0
        /// and can be reassigned later.
        /// </summary>
        public CatalogJeTargetValue(GcCatalog catalog, double destValue = 0.0)
        {
            _catalog = catalog;
            _destValue = destValue;
            _oldValue = 0;
            _document = _catalog.Document;
        }

        public double GetValue()
        {
            return 0;
        }

        public double GetDiffValue()
        {
            return 0;
        }

        public double GetDiffValue(double curValue)
        {
            return 0;
        }


    }
}

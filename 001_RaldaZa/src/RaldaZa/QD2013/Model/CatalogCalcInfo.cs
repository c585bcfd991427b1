using System;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// A catalog's calculation settings, stored with the catalog (GcCatalog.CalcInfo).
    /// </summary>
    [Serializable]
    public class CatalogCalcInfo : StoreInfo
    {
        public CatalogCalcInfo()
        {
        }

        public CatalogCalcInfo(object owner)
            : base(owner)
        {
        }

        /// <summary>
        /// 费用标准: the rating system the catalog was priced with (see GcCatalog.GetRealRation).
        /// </summary>
        public string FSF { get; set; }

        /// <summary>
        /// 造价方式 code of the catalog; "-1" when it was reset.
        /// </summary>
        public string Zjfs { get; set; }

        /// <summary>
        /// The rate table of the rating system; a catalog with its own rates takes a clone of it
        /// (GcCatalog.FixedCustomFl20180101).
        /// </summary>
        public FlTable FL { get; set; }
    }
}

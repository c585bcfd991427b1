using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.取费设置
{
    /// <summary>
    /// Finds the unit (单位工程) block a fee setting is applied in: the catalog it was given, whose
    /// catalogs are then walked.
    /// </summary>
    public class GetDyThatIndoThis : IBlockAction
    {
        private readonly GcCatalog catalog;

        public GetDyThatIndoThis(GcCatalog catalog)
        {
            this.catalog = catalog;
        }

        public GcCatalog Execute()
        {
            return catalog;
        }
    }
}
